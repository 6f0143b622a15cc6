/*
 * Makes the Button on the same object play the button sound and start a faded change to the
 * serialized build index when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChangeSceneButton : MonoBehaviour
{
    [SerializeField]
    private int _sceneIndex;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
        
    }

    void OnClick()
    {
        AudioManager.PlaySound(eSFXLIST.BUBBLEBUTTON);
        ChangeSceneManager.ChangeScene(_sceneIndex);
    }

}
