/*
 * A spike whose collider is enabled only while switched on. Start always takes the collider from
 * its own object, replacing any assigned one.
 */
using UnityEngine;

public class SwitchableSpike : SwitchableObject
{
    protected override void Start()
    {
   
        _boxCollider = GetComponent<BoxCollider2D>();
        Turn(_activate);
    }
    public override void Switch()
    {
        _activate = !_activate;
        Turn(_activate);
    }
    public override void Turn(bool activate)
    {
        _boxCollider.enabled = activate;
    }


}
