using UnityEngine;

/// <summary>
/// The hero. Runs and jumps from the player's input while CanMove, climbs while Climbing, and is
/// sent back to his last checkpoint by Respawn.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public	float		_horizontalSpeed;
	public	float		_jumpForce;
	public	Animator	_anim;

	public	bool	CanMove { get; set; } = true;
	// Set by the scripted scenes alongside CanMove; the hero has no shot to lock yet.
	public	bool	CanShoot { get; set; } = true;
	public	bool	Grounded { get; private set; }
	public	bool	Climbing { get; set; }
	public	Vector3	CheckPoint { get; set; }

	private	Rigidbody2D		_RB;
	private	WorldManager	_worldManager;

	private void Awake()
	{
		_RB = GetComponent<Rigidbody2D>();
		_worldManager = FindObjectOfType<WorldManager>();
		CheckPoint = transform.position;
	}

	private void Update()
	{
		// While locked, only the scenes move him.
		if(!CanMove)
			return;

		float _run = Input.GetAxis("Horizontal");
		// On a ladder the gravity is off and the vertical input climbs.
		float _climb = Climbing ? Input.GetAxis("Vertical") * _horizontalSpeed : _RB.velocity.y;
		_RB.velocity = new Vector2(_run * _horizontalSpeed, _climb);
		_anim.SetFloat("speed", Mathf.Abs(_run));

		if(Input.GetButtonDown("Jump") && Grounded)
		{
			_RB.AddForce(new Vector2(0, _jumpForce));
			_anim.SetTrigger("jump");
		}
	}

	private void OnCollisionEnter2D(Collision2D _col)
	{
		Grounded = true;
	}

	private void OnCollisionExit2D(Collision2D _col)
	{
		Grounded = false;
	}

	/// <summary>
	/// Back at the checkpoint, standing still, with the table saved there.
	/// </summary>
	public void Respawn()
	{
		transform.position = CheckPoint;
		_RB.velocity = Vector2.zero;
		_RB.isKinematic = false;
		_worldManager.ActualTable = _worldManager.PreviousTable;
	}
}
