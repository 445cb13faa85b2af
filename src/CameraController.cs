using UnityEngine;

/// <summary>
/// On the main camera: while Controlled it stands over the hero, _Zoffset behind him. A non-zero
/// _backSpeed draws it slowly back.
/// </summary>
public class CameraController : MonoBehaviour
{
	public	float	_Zoffset;
	public	float	_backSpeed;

	public	bool	Controlled { get; set; } = true;

	private	PlayerController	_player;

	private void Awake()
	{
		_player = FindObjectOfType<PlayerController>();
	}

	private void Update()
	{
		// The scenes take the camera by clearing Controlled, so their pans stand.
		if(!Controlled)
			return;

		_Zoffset -= _backSpeed * Time.deltaTime;
		Vector3 _target = _player.transform.position;
		transform.position = new Vector3(_target.x, _target.y, _target.z + _Zoffset);
	}
}
