/*
 * Runs a cutscene that starts when the player enters this trigger: on a later frame it freezes the
 * player and plays MoveDemo, which walks the player, double-jumps, fades to black, reframes the
 * camera and then calls Step_final to restore control and destroy this object. While _inAnimatic
 * is set, Update keeps the player from dropping below _playerLimit. Management also accepts the
 * individual step names, and each one starts a coroutine that moves the firefly, the camera or the
 * player and then shows a bubble. Fade and CameraTransition share _texture, and its colour carries
 * over from one fade to the next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Animatic_02 : MonoBehaviour 
{
    public Transform[] _playerPositions;
    public Transform[] _fireflyPosition;
    public Transform[] _cameraDisplacent;
    public GameObject[] _bubbles;
    public float _cameraSpeed = 2.0f;
    public GUITexture _texture;
    public float _fadeTime;
    public Transform _playerLimit;

    private PlayerController _player;
    private FireflyController _firefly;
    /// <summary>
    /// _startAnimatic is a one-frame request to begin the cutscene. _inAnimatic stays set until
    /// CameraTransition clears it, and it controls the height clamp.
    /// </summary>
    private bool _startAnimatic, _inAnimatic;

    void Awake () 
    {
        _player = GameObject.FindObjectOfType<PlayerController>();
        _firefly = GameObject.FindObjectOfType<FireflyController>();   
    }

    void Update () 
    {
        if (_startAnimatic)
        {
            _player.CanMove = _player.CanShoot = false;
            Management("MoveDemo");
            _startAnimatic = false;
        } 

        if(_inAnimatic)
        {
            // When the player drops to or below the limit's height, this holds it at that height
            // and zeroes its velocity, so it cannot fall past this point during the cutscene.
            if (_player.transform.position.y <= _playerLimit.position.y)
            {
                _player.transform.position = new Vector3 (_player.transform.position.x, _playerLimit.position.y, _player.transform.position.z);
                _player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;    
            }
        }
    }

    void OnTriggerEnter2D (Collider2D _col)
    {
        if(_col.tag == "Player")
        {
            _startAnimatic = true;
            _inAnimatic = true;
            _firefly._canMove  = false;
        }
    }

    /// <summary>
    /// Step names not listed do nothing. Step_final undoes the freezes set by the trigger and hands
    /// the camera back before this object is destroyed.
    /// </summary>
    public void Management (string _step)
    {
        switch(_step)
        {
            case "Step_1":
            StartCoroutine(Move1());
                break;

            case "Step_2":
            StartCoroutine(Move2());
                break;

            case "Step_3":
            StartCoroutine(Move3());
                break;

            case "Step_4":
            StartCoroutine(Move4());
                break;

            case "CameraTransition":
            StartCoroutine (CameraTransition());
                break;

            case "Step_final":
                _player.CanMove = _player.CanShoot = true;
                _firefly._canMove = true;
                _firefly.BackToPlayer = true;
                Camera.main.GetComponent<CameraController>().Controlled = true;
                    
                Destroy (gameObject);
                break;

            case "MoveDemo":
                StartCoroutine (MoveDemo());
                break;
        }
    }

    IEnumerator Move1 ()
    {
        MoveFirefly(_fireflyPosition[0]);
        yield return StartCoroutine(MoveCamera(_cameraDisplacent[0]));
        _bubbles[1].SetActive(true);
    }

    IEnumerator Move2 ()
    {
        yield return StartCoroutine (MovePlayer(_playerPositions[0], .75f));
        _bubbles[2].SetActive(true);
    }

    IEnumerator Move3 ()
    {
        // Two pushes 0.3 s apart, each with a forward part of half the jump force. The second push
        // is 90% as strong upward as the first.
        _player.GetComponent<Rigidbody2D>().AddForce(new Vector2((_player._jumpForce * .5f), _player._jumpForce));
        _player._anim.SetTrigger("jump");
        yield return new WaitForSeconds(.3f);
        _player.GetComponent<Rigidbody2D>().AddForce(new Vector2((_player._jumpForce * .5f), (_player._jumpForce *.9f))); 
        _player._anim.SetTrigger("jump");
        yield return StartCoroutine(MovePlayer(_playerPositions[1], 1f));
        yield return new WaitForSeconds(1f);

        if (_bubbles[3])
        {
            _bubbles[3].SetActive(true);
        }
    }

    IEnumerator Move4 ()
    {
        yield return StartCoroutine (MovePlayer(_playerPositions[0], .75f));
        MoveFirefly(_fireflyPosition[1]);
        yield return StartCoroutine(MoveCamera(_cameraDisplacent[1]));
        _bubbles[4].SetActive(true);
    }

    /// <summary>
    /// This is the sequence the trigger starts: a walk to the first position at 75% speed, two
    /// jumps 0.3 s apart with a small forward part, a one-second pause, the fade transition, and
    /// then Step_final.
    /// </summary>
    IEnumerator MoveDemo()
    {
        yield return StartCoroutine (MovePlayer(_playerPositions[0], .75f));
        _player.GetComponent<Rigidbody2D>().AddForce(new Vector2(_player._jumpForce * .1f, _player._jumpForce));
        _player._anim.SetTrigger("jump");
        yield return new WaitForSeconds(.3f);
        _player.GetComponent<Rigidbody2D>().AddForce(new Vector2((_player._jumpForce * .1f), (_player._jumpForce *.9f))); 
        _player._anim.SetTrigger("jump");      
        yield return new WaitForSeconds(1f);
        yield return StartCoroutine (CameraTransition());
        Management ("Step_final");
    }

    IEnumerator CameraTransition ()
    {
        _texture.enabled = true;
        // The camera changes below happen while the screen is fully black, so the sudden change in
        // size, offset and position is hidden.
        yield return StartCoroutine (Fade(Color.black, _fadeTime));
        Camera.main.orthographicSize = 6;
        Camera.main.GetComponent<CameraController>()._Zoffset = -7;
        Camera.main.GetComponent<CameraController>()._backSpeed = 0;
        Camera.main.transform.position = new Vector3 (_player.transform.position.x, _player.transform.position.y, Camera.main.transform.position.z);
        yield return new WaitForSeconds(.5f);
        // The height clamp is lifted and CameraController takes over only after the reframed
        // camera has held for half a second, still behind the black screen.
        _inAnimatic = false;
        Camera.main.GetComponent<CameraController>().Controlled = true;
        yield return StartCoroutine (Fade(Color.clear, _fadeTime));
        yield return new WaitForSeconds(1f);
    }

    IEnumerator Fade (Color _newColor, float _time)
    {
        float _elapsedTime = 0;

        // Each frame lerps from the current colour with t equal to elapsed divided by _time. For
        // example, with _time 1 and 0.1 s frames, t goes 0.1, 0.2 and so on until it reaches at
        // least 1, and the colour then equals the target. A _time of zero or less leaves the
        // colour unchanged.
        while(_elapsedTime < _time)
        {
            _elapsedTime += Time.deltaTime;
            _texture.color = Color.Lerp(_texture.color, _newColor, _elapsedTime / _time);
            yield return null;
        }
    }

    /// <summary>
    /// Sets the x velocity every frame until the player's x is greater than the target's x, and
    /// keeps the vertical velocity so that jumps started before or during the walk still arc.
    /// </summary>
    IEnumerator MovePlayer (Transform _t, float _speedPurcent)
    {
        while (_player.transform.position.x <= _t.position.x)
        {
            _player.GetComponent<Rigidbody2D>().velocity = new Vector2 (_player._horizontalSpeed * _speedPurcent, _player.GetComponent<Rigidbody2D>().velocity.y);
            _player._anim.SetFloat("speed", 1);
            yield return null;
        }
    }

    void MoveFirefly (Transform _t)
    {
        _firefly.BackToPlayer = false;
        _firefly.TargetPosition = _t.position;
    }

    IEnumerator MoveCamera(Transform _displacement)
    {
        Camera.main.GetComponent<CameraController>().Controlled = false;
        Vector3 _newPosition = new Vector3 (_displacement.position.x, _displacement.position.y, Camera.main.transform.position.z);
        float _elapsedTime = 0;

        // The factor reaches 1 after 1/_cameraSpeed seconds, which places the camera on the
        // target's x and y. The camera is not handed back to CameraController here.
        while (Vector2.Distance(Camera.main.transform.position , _newPosition) >= 0.5f)
        {
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _newPosition, _elapsedTime);
            _elapsedTime += Time.deltaTime * _cameraSpeed;
            yield return null;
        }
    }
}
