/*
 * Runs full-screen fades on a UI Image and changes scenes behind them. ChangeScene flags a change,
 * fades from myClear to black over fadeSpeed seconds, and loads the scene only at black. Start
 * fades in from black. FadeInOut fades out, runs its callback, waits middleDuration and then fades
 * back in.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ChangeSceneManager : Singleton<ChangeSceneManager>
{
    [SerializeField]
    private Image fade;
    [SerializeField]
    public float fadeSpeed;
    [SerializeField]
    public float middleDuration;
    public Color myClear;
    private bool _changinScene;




    public static bool IsChagingScene => Instance._changinScene;


    protected override void Start()
    {
        base.Start();
        // The scene opens with a fade from black to clear, and null means nothing runs when it
        // ends.
        StartFadeIn(null);

        _changinScene = false;
    }


    public static void ChangeScene(string sceneName)
    {
        Instance._changinScene = true;
        // The load runs only once the fade-out coroutine has reached black.
        Instance.StartFadeOut(() =>
       {
           SceneManager.LoadScene(sceneName);

       });
    }

    public static void ChangeScene(int sceneIdx)
    {
        Instance._changinScene = true;
        Instance.StartFadeOut(() =>
        {
            SceneManager.LoadScene(sceneIdx);

        });
    }

    public void FadeInOut(Action callback)
    {
        StartCoroutine(FadeAnim(callback));
    }

    IEnumerator FadeAnim(Action callback)
    {
        float elapse = 0;

        // elapse grows by frame time, so with fadeSpeed 0.5 at 60 fps the lerp factor rises about
        // 0.033 per frame and reaches 1 after roughly 30 frames. Color.Lerp clamps the overshoot
        // on the last step. With fadeSpeed 0 the loop is skipped and the callback runs at once.
        while (elapse < fadeSpeed)
        {
            elapse += Time.deltaTime;
            fade.color = Color.Lerp(myClear, Color.black, elapse / fadeSpeed);
            yield return null;
        }

        callback?.Invoke();

        // Both the wait and the deltaTime loops use scaled time, so at Time.timeScale 0 the fades
        // don't advance.
        yield return new WaitForSeconds(middleDuration);

        elapse = 0;

        while (elapse < fadeSpeed)
        {
            elapse += Time.deltaTime;
            fade.color = Color.Lerp(Color.black, myClear, elapse / fadeSpeed);
            yield return null;
        }
    }

    public void StartFadeOut(Action callback)
    {
        StartCoroutine(FadeOut(callback));
    }

    public void StartFadeIn(Action callback)
    {
        StartCoroutine(FadeIn(callback));
    }

    IEnumerator FadeIn(Action callback)
    {
        float elapse = 0;
        while (elapse < fadeSpeed)
        {
            elapse += Time.deltaTime;
            fade.color = Color.Lerp(Color.black, myClear, elapse / fadeSpeed);
            yield return null;
        }
        callback?.Invoke();
    }

    IEnumerator FadeOut(Action callback)
    {
        float elapse = 0;
        while (elapse < fadeSpeed)
        {
            elapse += Time.deltaTime;
            fade.color = Color.Lerp(myClear, Color.black, elapse / fadeSpeed);
            yield return null;
        }
        callback?.Invoke();
    }
}
