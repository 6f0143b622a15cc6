/*
 * Tints a tilemap with the error color at start, then switches it between the success and error
 * colors each time BubbleManager reports a goal check.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class BubbleReceptorStatus : MonoBehaviour
{
  
    [SerializeField]
    private Tilemap _tileMap;
    void Start()
    {
        // The event is static, so OnDestroy unsubscribes to keep a destroyed receptor from being
        // called.
        BubbleManager.OnChangeStatus += ChangeStatus;
        _tileMap.color = BubbleManager.ErrorColor;
    }

    private void OnDestroy()
    {
        BubbleManager.OnChangeStatus -= ChangeStatus;
    }

    private void ChangeStatus(bool succes)
    {
        if (succes)
        {
            _tileMap.color = BubbleManager.SuccessColor;
        }
        else
        {
            _tileMap.color = BubbleManager.ErrorColor;
        }
    }


}
