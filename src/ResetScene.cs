/*
 * Reloads the active scene through the faded change when reset is pressed; Reseting stops repeated
 * presses from starting more reloads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetScene : MonoBehaviour
{
    private bool Reseting;
    void Update()
    {
        if(!Reseting && InputManager.ResetLevelButtonPressed())
        {
            Reseting = true;
            ChangeSceneManager.ChangeScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
