/*
 * The base for switch-driven objects. Start applies the serialized starting state, Switch flips
 * it, and subclasses override Turn to show it. If no collider is assigned, one on the same object
 * is used.
 */
using UnityEngine;

public abstract class SwitchableObject : MonoBehaviour
{
    [SerializeField]
    protected bool _activate;
    [SerializeField]
    protected BoxCollider2D _boxCollider;

    protected virtual void Start()
    {
        if(_boxCollider == null)
        {
            _boxCollider = GetComponent<BoxCollider2D>();
        }
       
        Turn(_activate);
    }
    public virtual void Switch()
    {
        _activate = !_activate;
        Turn(_activate);
    }
    /// <summary>
    /// Does nothing by default, so a subclass without an override only flips _activate.
    /// </summary>
    public virtual void Turn(bool activate)
    {

    }
   
}
