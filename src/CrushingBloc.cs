/*
 * Moves a block back and forth along _direction forever. Reveal moves it out and waits, then
 * Disappear moves it back, spawns particles at each _particlePosition, waits and restarts Reveal.
 * _falling is true only on the return leg. The trigger uses it to respawn a grounded player when
 * crushing, or any touching player when not crushing.
 */
using UnityEngine;
using System.Collections;

public class CrushingBloc : MonoBehaviour {

	public float _delay;
	public float _revealSpeed;
	public float _disappearSpeed;
	public float _waitTime;
	public bool _crushing = true;
	public Vector3 _direction;
	private bool _falling;

	public GameObject _particles;
	public Transform[] _particlePosition;


	// Use this for initialization
	void Start () 
	{
		Invoke ("LaunchScript", _delay);		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D _col)
	{
		if(_col.tag == "Player")
		{
			PlayerController controller = _col.GetComponent<PlayerController> ();
			// A crushing block only kills while returning, and only a grounded player. Making the
			// body kinematic stops forces moving it during respawn.
			if (_crushing && _falling)
			{
				if (controller.Grounded)
				{
					_col.GetComponent<Rigidbody2D>().isKinematic = true;
					controller.Respawn ();
				}
			}
			else if(!_crushing)
			{ 
				controller.Respawn ();
			}
		}
	}

	private IEnumerator Reveal()
	{
		Vector3 _targetPosition = transform.position + _direction;
		_falling = false;

		while (transform.position != _targetPosition) 
		{
			transform.position = Vector3.MoveTowards (transform.position, _targetPosition, _revealSpeed * Time.deltaTime);
			yield return null;
		}
		yield return new WaitForSeconds (_waitTime);

		StartCoroutine (Disappear ());
	}

	private IEnumerator Disappear()
	{
		// The target comes from the current position, so each leg covers exactly _direction. For
		// example, (0,-3,0) moves out 3 down, then back 3 up.
		Vector3 _targetPosition = transform.position + _direction * -1;
		_falling = true;

		while(transform.position != _targetPosition)
		{
			transform.position = Vector3.MoveTowards(transform.position, _targetPosition, _disappearSpeed * Time.deltaTime);
			yield return null;
		}
		foreach(Transform t in _particlePosition)
		{
			GameObject _part = Instantiate(_particles, t.position, Quaternion.identity) as GameObject;
			_part.transform.Rotate (270f, 0f, 0f);
		}
		yield return new WaitForSeconds(_waitTime);

		StartCoroutine (Reveal());

	}

	private void LaunchScript()
	{
		StartCoroutine (Reveal());
	}

}
