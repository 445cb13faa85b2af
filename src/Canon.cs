/*
 * Fires bullets on a timer: Shoot plays the shoot animation, and the bullet spawns half a second
 * later moving along _direction.
 */
using UnityEngine;

public class Canon : MonoBehaviour {

	public float _delay;
	public GameObject _bullet;
	public Transform _startBullet;
	public float _rate;

	public Vector2 _direction;

	public Animator _anim;

	// Use this for initialization
	void Start () {

		// The first shot comes after _delay seconds, then one every _rate seconds.
		InvokeRepeating("Shoot", _delay, _rate);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void Shoot()
	{
		
		_anim.SetTrigger("shoot");
		Invoke ("InstantiateBullet", 0.5f);

	}

	void InstantiateBullet()
	{
		GameObject newBullet = Instantiate(_bullet, _startBullet.position, Quaternion.identity) as GameObject;
		newBullet.GetComponent<Bullet> ().Direction = _direction;
	}

}
