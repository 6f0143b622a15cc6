/*
 * A door that stays solid until BubbleManager raises OnSuccess. It then plays the success sound,
 * runs the open animation and swaps its blocking collider for its trigger collider.
 */
using UnityEngine;

public class WinDoor : MonoBehaviour
{
    public Animator _animator;
    public BoxCollider2D _boxCollider;
    public BoxCollider2D _boxTrigger;
    // Start is called before the first frame update
    void Start()
    {
        BubbleManager.OnSuccess+= OnSuccess;
        _boxCollider.enabled = true;
        _boxTrigger.enabled = false;
    }

    private void OnDestroy()
    {
        // Unsubscribing from the static event keeps a destroyed door from being called on a later
        // success.
        BubbleManager.OnSuccess -= OnSuccess;
    }

    void OnSuccess()
    {
        AudioManager.PlaySound(eSFXLIST.SUCCES);
        _animator.SetBool("IsOpen", true);
        _boxTrigger.enabled = true;
        _boxCollider.enabled = false;
    }
}
