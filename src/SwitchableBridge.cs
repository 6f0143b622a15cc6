/*
 * A bridge whose two door animators have IsOpen set to the opposite of the switch state, with the
 * collider enabled only when it is on.
 */
using UnityEngine;

public class SwitchableBridge : SwitchableObject
{
    [SerializeField]
    private Animator _door1animator;
    [SerializeField]
    private Animator _door2animator;
    public override void Turn(bool activate)
    {
        _door1animator.SetBool("IsOpen", !activate);
        _door2animator.SetBool("IsOpen", !activate);
        _boxCollider.enabled = activate;
        
    }
}
