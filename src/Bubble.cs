/*
 * Drives the launched bubble. A button press puts it back at its start and pushes it in a random
 * direction. Trigger contacts then push it along a fan's up axis, send it back to the start, stop
 * it, or ask BubbleManager to judge it at the goal. _waiting gates launches and is set again only
 * by ResetBubble, so after a launch the button does nothing until a destroy wall or a failed goal
 * resets the bubble.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{
    public float _impulseForce = 5.0f;
    public string _unbounceTag = "UnbounceWall";
    public string _destroyTag = "DestroyWall";
    public string _fanTag = "Fan";
    public string _goalTag = "Goal";
    public bool _ignoreVelcocityInFan = true;
    public Vector3 _initialDir;
    private Rigidbody2D rb;
    private bool _waiting = true;
    private Vector3 _initPos;
    private Color _currentColor = Color.white;
    public Color CurrentColor => _currentColor;
    // Start is called before the first frame update
    void Start()
    {
        // The position saved here is where ResetBubble returns the bubble, and registering lets
        // BubbleManager read its color and reset it.
        rb = GetComponent<Rigidbody2D>();
        _initPos = transform.position;
        BubbleManager.SetBubble(this);
        _currentColor = BubbleManager.InitialColor;
    }

    // Update is called once per frame
    void Update()
    {
        // A press while waiting puts the bubble back at its start and launches it; ResetBubble sets
        // _waiting again, so the next press launches it anew.
        if (InputManager.InitBubbleButtonPressed() && _waiting)
        {
            ResetBubble();
            _waiting = false;
            ApplyInitialImpulse();
        }
    }
    void ApplyInitialImpulse()
    {
        // Each axis is drawn from -1 to 1 and then normalized, so the direction is random but the
        // push strength is always _impulseForce; a draw of (0, 0) normalizes to zero and gives no
        // push.
        Vector3 _dir = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f),0).normalized;
        rb.AddForce(_dir * _impulseForce, ForceMode2D.Impulse);
    }

    void ApplyImpulse(Vector3 dir)
    {
        // Clearing velocity first makes the fan's push replace the old motion instead of adding to
        // it.
        if(_ignoreVelcocityInFan)
        {
            rb.linearVelocity = Vector2.zero;
        }
        rb.AddForce(dir * _impulseForce, ForceMode2D.Impulse);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        GameObject collisionObj = collision.gameObject;
        
        Debug.Log("Triggered");
        // Tags are tested in this order, and only the first match acts.
        if (collisionObj.CompareTag(_fanTag))
        {
            ApplyImpulse(collision.transform.up);
        }
        else if (collisionObj.CompareTag(_destroyTag))
        {
            ResetBubble();
        }
        else if(collisionObj.CompareTag(_unbounceTag))
        {
            // Only velocity is cleared here; _waiting stays false, so the stopped bubble isn't
            // relaunched by the button.
            rb.linearVelocity = Vector3.zero;
            
        }
        else if (collisionObj.CompareTag(_goalTag))
        {
            Debug.Log("Goal");
            BubbleManager.CheckBubbleGoal();
        }
        
    }

    /// <summary>
    /// Called by the destroy wall, by a failed goal check and before each launch; it plays the pop
    /// sound, arms the next launch and returns the bubble to its start with no speed.
    /// </summary>
    public void ResetBubble()
    {
        AudioManager.PlaySound(eSFXLIST.BUBBLEPOP);
        _waiting = true;
        rb.linearVelocity = Vector3.zero;
        transform.position = _initPos;
    }
    
        
}
