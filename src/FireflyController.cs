using UnityEngine;

/// <summary>
/// The firefly follows the mouse while it can move. The scripted scenes freeze it, or send it to
/// TargetPosition by clearing BackToPlayer.
/// </summary>
public class FireflyController : MonoBehaviour
{
	public	bool	_canMove = true;
	/// <summary>
	/// Flying speed in units per second.
	/// </summary>
	public	float	_speed;

	public	bool	BackToPlayer { get; set; } = true;
	public	Vector3	TargetPosition { get; set; }

	private void Update()
	{
		if(!BackToPlayer)
		{
			transform.position = Vector3.MoveTowards(transform.position, TargetPosition, _speed * Time.deltaTime);
		}
		else if(_canMove)
		{
			// The mouse's point on the z = 0 plane, as MovableBlock computes it.
			Vector3 _mouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z));
			transform.position = Vector3.MoveTowards(transform.position, _mouse, _speed * Time.deltaTime);
		}
	}
}
