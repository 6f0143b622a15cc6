/*
 * Moves the player directly from input each physics step at walk or sprint speed, and feeds the
 * animator a scaled facing direction. It registers its transform with PlayerManager and loads the
 * next build index when it touches a Goal trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    [SerializeField] private float _moveSpeed;
    [SerializeField] private float _sprintSpeed;

    [SerializeField] private Vector3 _lasDir;
    [SerializeField] private Animator _animator;
    private float _currentSpeed;
    // Start is called before the first frame update
    void Start()
    {
        _currentSpeed = _moveSpeed;
        PlayerManager.SetPlayerTransform(transform);
    }

    // Update is called once per frame
    void Update()
    {
        


    }

    void FixedUpdate()
    {
        if(InputManager.SprintPressed())
        {
            _currentSpeed = _sprintSpeed;
        }
        else
        {
            _currentSpeed = _moveSpeed;
        }
        
        // Input (1,0) at speed 4 with a 0.02 s step moves the player 0.08 units.
        Vector3 movementVector3 = InputManager.MovementVector();
        

        transform.position += movementVector3 * _currentSpeed * Time.deltaTime;

        // The length of _lasDir tells the animator the state: 0.1 when idle, 0.5 when walking and
        // 1 when sprinting. Idle keeps the last direction so facing holds, and a zero vector stays
        // zero.
        if(movementVector3.magnitude <= 0 )
        {
            _lasDir.Normalize();
            _lasDir /= 10f;
        }
        else
        {
            _lasDir = movementVector3;
            _lasDir.Normalize();
            if(!InputManager.SprintPressed())
            {
                _lasDir /= 2f;
            }

        }


            _animator.SetFloat("Xspeed", _lasDir.x);
        _animator.SetFloat("Yspeed", _lasDir.y);
    }
    
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Goal"))
        {
            Debug.Log("Player Win");
            int _sceneIdx = SceneManager.GetActiveScene().buildIndex;
            _sceneIdx ++;
            // Indices past 5 wrap to scene 2, so leaving scene 5 loads scene 2 instead of 6.
            if(_sceneIdx > 5)
            {
                ChangeSceneManager.ChangeScene(2);
            }
            else
            {
                ChangeSceneManager.ChangeScene(_sceneIdx);

            }
        }
    }

}
