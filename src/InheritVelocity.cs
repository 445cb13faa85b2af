/*
 * Each physics step the player overlaps this body, it is pushed sideways by this body's horizontal
 * velocity times _playerDrag. Awake optionally turns off this body's gravity.
 */
using UnityEngine;

public class InheritVelocity : MonoBehaviour {

	private Rigidbody2D _RB;
	public float _playerDrag;
	public bool _gravity = true;

	// Use this for initialization
	void Awake () {
		
		_RB = GetComponent<Rigidbody2D> ();

		if(!_gravity)
			_RB.gravityScale = 0;

	}
	
	void OnTriggerStay2D (Collider2D _col) {

		if(_col.tag == "Player")
		{
			Rigidbody2D _colRB = _col.GetComponent<Rigidbody2D>();

			if(_colRB)
				_colRB.AddForce(new Vector2(_RB.velocity.x * _playerDrag, 0));
		}
	}
}
