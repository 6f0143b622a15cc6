using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Toggles a pause menu with the pause button by freezing Time.timeScale.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenuUI; // Referencia al menú de pausa
    public GameObject firstButton;
    private bool isPaused = false; // Controla si está pausado o no
    void Start()
    {
        // Starting through Resume hides the menu and resets time scale, which also plays the
        // button sound at scene start.
        Resume();
    }
    void Update()
    {
        if (InputManager.PauseButtonPressed())
        {
            if (isPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Pause()
    {
        pauseMenuUI.SetActive(true); // Muestra el menú
        // Clearing the selection first makes the event system select firstButton even if it was
        // already selected.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(firstButton);
        // Time.deltaTime becomes 0, so movement and ChangeSceneManager fades stop until Resume.
        Time.timeScale = 0f; // Detiene el tiempo del juego
        isPaused = true;
    }

    public void Resume()
    {
        pauseMenuUI.SetActive(false); // Oculta el menú
        Time.timeScale = 1f; // Reanuda el tiempo del juego
        AudioManager.PlaySound(eSFXLIST.BUBBLEBUTTON);
        isPaused = false;
    }

    public void LoadMainMenu()
    {
        // Time must run again first or the scene-change fade would never finish.
        Time.timeScale = 1f; // Asegura que el tiempo del juego esté en marcha
        AudioManager.PlaySound(eSFXLIST.BUBBLEBUTTON);
        ChangeSceneManager.ChangeScene(0); // Cambia a la escena del menú principal
    }

    public void QuitGame()
    {
        AudioManager.PlaySound(eSFXLIST.BUBBLEBUTTON);
        Time.timeScale = 1f; // Reanuda el tiempo del juego
        Application.Quit();  // Cierra el juego
    }
}
