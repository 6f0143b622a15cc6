/*
 * A block whose collider and opacity follow the switch: when on it is solid and opaque, when off
 * it can be passed and fades to _alpha.
 */
using UnityEngine;

public class SwitchableBlock : SwitchableObject
{
    [SerializeField]
    private SpriteRenderer _sprite;
    [SerializeField] float _alpha = 0.3f;

    public override void Turn(bool activate)
    {
        _boxCollider.enabled = activate;
        // Color is a struct, so the copy is edited and then assigned back; only alpha changes.
        Color _spriteColor = _sprite.color;

        if(activate)
        {
            _spriteColor.a = 1f;
        }
        else
        {
            _spriteColor.a =  _alpha;
        }
        _sprite.color = _spriteColor;
    }
}
