using UnityEngine;

/// <summary>
/// A Canon's shot: flies along Direction and respawns the hero it reaches.
/// </summary>
public class Bullet : MonoBehaviour
{
	/// <summary>
	/// Units per second.
	/// </summary>
	public	float	_speed;

	public	Vector2	Direction { get; set; }

	private void Update()
	{
		transform.position += (Vector3)(Direction.normalized * _speed * Time.deltaTime);
	}

	private void OnTriggerEnter2D(Collider2D _col)
	{
		if(_col.tag == "Player")
		{
			_col.GetComponent<PlayerController>().Respawn();
			Destroy(gameObject);
		}
	}
}
