/*
 * A fan whose air object is active only while it is switched on.
 */
using UnityEngine;

public class SwitchableFan : SwitchableObject
{
    [SerializeField]
    private GameObject _air;

    public override void Turn(bool activate)
    {
        _air.SetActive(activate);
    }
}
