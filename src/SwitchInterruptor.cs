/*
 * A switch the player flips by pressing interact within _distanceDetection of it. Each flip plays
 * a sound, swaps the two sprites and calls Switch on every listed SwitchableObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class SwitchInterruptor : MonoBehaviour
{
    [SerializeField] private float _distanceDetection = .05f;
    [SerializeField]
    private List<SwitchableObject> _switchableObjs;
    [SerializeField]
    private SpriteRenderer _spriteRender;
    [SerializeField] private Sprite _sprite1;
    [SerializeField] private Sprite _sprite2;
    // Start is called before the first frame update
    void Start()
    {
        _spriteRender.sprite = _sprite1;
    }

    // Update is called once per frame
    void Update()
    {
        
        // The distance is measured in 3D between pivots, so the default 0.05 means standing almost
        // on the switch. A player transform must be registered, or this throws.
        if(Vector3.Distance(transform.position,PlayerManager.PlayerTrans.position) <= _distanceDetection)
        {
            if(InputManager.InteractButtonPressed())
            {
                SwitchObjects();
            }
        }
    }

    void SwitchObjects()
    {
        AudioManager.PlaySound(eSFXLIST.SWITCH);
        // Any sprite other than _sprite2 counts as the first state, so it flips to _sprite2.
        if (_spriteRender.sprite == _sprite2)
        {
            _spriteRender.sprite = _sprite1;
        }
        else
        {
            _spriteRender.sprite = _sprite2;
        }
        foreach (SwitchableObject obj in _switchableObjs)
        {
            obj.Switch();

        }
        
    }

    private void OnDrawGizmosSelected()
    {
        Color _color = Gizmos.color;
        _color.a = .3f;
        Gizmos.color = _color;
        // Draws the detection radius in the editor as a translucent sphere in the current gizmo
        // color.
        Gizmos.DrawSphere(transform.position, _distanceDetection);
    }

}
