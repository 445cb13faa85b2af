/*
 * Runs a scripted cutscene once the player enters this trigger: it freezes the player and the
 * firefly, shows the first speech bubble, and then plays numbered steps whenever Management is
 * called with a step name. Steps 1 to 4 each run a coroutine that moves the firefly, pans the
 * camera or walks the player, then shows the next bubble once that motion ends. CameraController
 * stays off from the first camera pan until Step_final, which restores player, firefly and camera
 * control and destroys this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Animatic_01 : MonoBehaviour 
{
    public Transform[] _playerPositions;
    public Transform[] _fireflyPosition;
    public Transform[] _cameraDisplacent;
    public GameObject[] _bubbles;
    public float _cameraSpeed = 2.0f;

    private PlayerController _player;
    private FireflyController _firefly;
    private bool _inAnimatic;

    void Awake () 
    {
        _player = GameObject.FindObjectOfType<PlayerController>();
        _firefly = GameObject.FindObjectOfType<FireflyController>();	
    }

    void Update () 
    {
        // The trigger sets this flag, and it is handled here on a later frame and then cleared, so
        // the freeze and the first bubble happen only once.
        if (_inAnimatic)
        {
            _player.CanMove = _player.CanShoot = false;

            if (_bubbles[0])
            {
                _bubbles[0].SetActive(true);
            }

            _inAnimatic = false;
        } 
    }

    void OnTriggerEnter2D (Collider2D _col)
    {
        if(_col.tag == "Player")
        {
            _inAnimatic = true;
            _firefly._canMove  = false;
        }
    }

    /// <summary>
    /// Step names not listed here do nothing. Each call starts a new coroutine, even while an
    /// earlier one is still running.
    /// </summary>
    public void Management(string _step)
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

            case "Step_final":
                    _player.CanMove = _player.CanShoot = true;
                    _firefly._canMove = true;
                    _firefly.BackToPlayer = true;
                    Camera.main.GetComponent<CameraController>().Controlled = true;
                Destroy(gameObject);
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
        _player.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, (_player._jumpForce * .5f)));
        _player._anim.SetTrigger("jump");
        yield return StartCoroutine(MovePlayer(_playerPositions[1], 1f));

        if (_bubbles[3])
        {
            _bubbles[3].SetActive(true);
        }
    }

    IEnumerator Move4 ()
    {
        MoveFirefly(_fireflyPosition[1]);
        yield return StartCoroutine(MoveCamera(_cameraDisplacent[1]));
        _bubbles[4].SetActive(true);
    }

    /// <summary>
    /// Sets the player's x velocity to _horizontalSpeed times _speedPurcent every frame and keeps
    /// its vertical velocity, until the player's x is greater than the target's x. For example, .75
    /// gives 75% of the normal speed. If the player is already past the target, the loop never
    /// runs.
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

        // The lerp factor grows by deltaTime times _cameraSpeed, so at the default 2.0 it reaches
        // 1 after about half a second and puts the camera exactly on the target. The distance
        // check uses only x and y, because z is kept unchanged.
        while (Vector2.Distance(Camera.main.transform.position , _newPosition) >= 0.5f)
        {
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _newPosition, _elapsedTime);
            _elapsedTime += Time.deltaTime * _cameraSpeed;
            yield return null;
        }
    }
}
