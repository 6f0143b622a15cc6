using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quits the application on click; needs a Button on the same object.
/// </summary>
public class ExitGameButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(()=>Application.Quit());
    }

   
}
