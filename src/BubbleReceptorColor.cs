using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// Paints the receptor tilemap with the goal color so the player can see which color is needed.
/// </summary>
public class BubbleReceptorColor : MonoBehaviour
{
    [SerializeField]
    private Tilemap _tileMap;
    // Start is called before the first frame update
    void Start()
    {
        _tileMap.color = BubbleManager.GoalColor;
    }

}
