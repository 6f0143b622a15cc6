/*
 * Gives a MonoBehaviour type one static instance. Instance returns the cached one, otherwise finds
 * one in the scene, otherwise creates a GameObject with the component. Awake destroys later
 * duplicates. Start subscribes to scene unloads so the cache can be cleared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T _instance;
    [SerializeField]
    protected bool _onlyOneScene = true;
    [SerializeField]
    private bool _constantBetweenScene = false;


    public static T Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            // A component created here is kept across loads whatever _onlyOneScene says, and the
            // setter ignores assigned values.
            _instance = FindObjectOfType<T>();

            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                _instance = go.AddComponent<T>();

                DontDestroyOnLoad(go);

            }

            return _instance;
        }
        set
        {

        }
    }
    protected virtual void Awake()
    {

        // The first instance to wake wins; a later one destroys its whole GameObject.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this as T;

        if (!_onlyOneScene)
            DontDestroyOnLoad(gameObject);

    }
    protected virtual void Start()
    {
        SceneManager.sceneUnloaded += OnSceneUnloaded;
    }

    protected virtual void OnSceneUnloaded(Scene currentScene)
    {
        // The cache is cleared only when both flags are set. The handler then unsubscribes, so it
        // runs for one unload; with _onlyOneScene false it stays subscribed and the instance is
        // kept.
        if (_onlyOneScene)
        {
            if (_constantBetweenScene)
            {
                if (_instance != null)
                    _instance = null;
            }

            SceneManager.sceneUnloaded -= OnSceneUnloaded;
        }
    }
    protected virtual void ErrasetSingleton()
    {

        Destroy(gameObject);
        _instance = null;
    }
}
