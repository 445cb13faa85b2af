/*
 * Runs the ending sequence. On load, Update fades a full-screen texture to clear. When the player
 * enters the trigger, movement, shooting and camera control are turned off, and coroutines move
 * the player toward _playerNode and slide the camera to _cameraNode. Update then fades the texture
 * toward black until the End level loads. The opening fade takes priority over the closing one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TheEnd : MonoBehaviour 
{
	private	PlayerController	_player;
	public	GameObject			_playerNode, _cameraNode;
	public	float				_cameraSpeed;
	public	GUITexture			_texture;
	public	float				_startingFadeSpeed;
	public	float				_endingFadeSpeed;

	private bool				_sceneStarting, _sceneEnding;
    void Awake()
    {
		_player = FindObjectOfType<PlayerController>();
		_texture.pixelInset = new Rect(0f,0f,Screen.width,Screen.height);
		_texture.enabled = true;

		_sceneStarting = true;
		_sceneEnding = false;
    }

	private void OnTriggerEnter2D(Collider2D _coll)
	{
		if(_coll.tag == "Player")
		{
            _player.CanMove = false;
            _player.CanShoot = false;
            Camera.main.GetComponent<CameraController>().Controlled = false;
			StartCoroutine(MovePlayer(_playerNode.transform, 0.75f));
			StartCoroutine(MoveCamera(_cameraNode.transform));
            _sceneEnding = true;
		}
	}

	IEnumerator MovePlayer(Transform _t, float _speedPurcent)
	{
	    // The player is pushed at 75% of _horizontalSpeed, keeping its vertical velocity, while
	    // its x is at or left of the node.
	    while (_player.transform.position.x <= _t.position.x)
	    {
	        _player.GetComponent<Rigidbody2D>().velocity = new Vector2(_player._horizontalSpeed*_speedPurcent, _player.GetComponent<Rigidbody2D>().velocity.y);
            _player._anim.SetFloat("speed", 1);
            
	        yield return null;
	    }
	}

	IEnumerator MoveCamera(Transform _displacement)
	{
        Camera.main.GetComponent<CameraController>().Controlled = false;
	    Vector3 _newPosition = new Vector3(_displacement.position.x, _displacement.position.y, Camera.main.transform.position.z);

	    float _elapsedTime = 0f;

        while (Vector2.Distance(Camera.main.transform.position,_newPosition) >= 0.5f)
        {
            // _elapsedTime grows each frame, so the Lerp factor rises; with _cameraSpeed 1 at 60
            // fps it reaches 0.5 after about 30 frames. The loop ends within 0.5 units of the
            // target.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, _newPosition, _elapsedTime);
	        _elapsedTime += Time.deltaTime * _cameraSpeed;
            yield return null;
        }
    }

    void Update()
    {
        if (_sceneStarting)
        {
            StartScene();
        }
        else if (_sceneEnding)
        {
            EndScene();
        }
    }

    void FadeToClear()
    {
        _texture.color = Color.Lerp(_texture.color, Color.clear, _startingFadeSpeed * Time.deltaTime);
    }

    void FadeToBlack()
    {
        _texture.color = Color.Lerp(_texture.color, Color.black, _endingFadeSpeed * Time.deltaTime);
    }

    void StartScene()
    {
        FadeToClear();

        // Lerping toward clear only approaches alpha 0, so the colour snaps to clear once alpha
        // drops to 0.05.
        if (_texture.color.a <= 0.05f)
        {
            _texture.color = Color.clear;
            _texture.enabled = false;
            _sceneStarting = false;
        }
    }

    public void EndScene()
    {
        _texture.enabled = true;
        FadeToBlack();

        // The level loads once alpha reaches 0.6, before the screen is fully black.
        if (_texture.color.a >= 0.6f)
        {
            Application.LoadLevel("End");
        }
    }
}
