/*
 * Lets the player climb inside this trigger. Pressing up or down stops them, removes gravity,
 * freezes horizontal movement and rotation, and disables _palier. Leaving the trigger restores
 * gravity and re-enables _palier.
 */
using UnityEngine;

public class Ladder : MonoBehaviour {

	public Collider2D _palier;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D _col)
	{

	}

	void OnTriggerStay2D(Collider2D _col)
	{
		if(_col.tag == "Player")
		{
			PlayerController _playController = _col.gameObject.GetComponent<PlayerController> ();
			Rigidbody2D _playRb = _col.gameObject.GetComponent<Rigidbody2D> ();

			// Checking Climbing first means the setup runs once per climb, not every physics step.
			if(!_playController.Climbing && Mathf.Abs(Input.GetAxis("Vertical")) != 0)
			{
				_playRb.velocity = Vector2.zero;
				_playRb.gravityScale = 0;
				_playRb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
				_playController.Climbing = true;
				_palier.enabled = false;		
			}
		}
	}

	void OnTriggerExit2D(Collider2D _col)
	{
		if(_col.tag == "Player")
		{
			PlayerController _playController = _col.gameObject.GetComponent<PlayerController> ();
			Rigidbody2D _playRb = _col.gameObject.GetComponent<Rigidbody2D> ();

			_playRb.gravityScale = 1;
			// The next assignment replaces this one, so only rotation stays frozen.
			_playRb.constraints = RigidbodyConstraints2D.None;
			_playRb.constraints = RigidbodyConstraints2D.FreezeRotation;
			_playController.Climbing = false;
			_palier.enabled = true;
		}
	}

}
