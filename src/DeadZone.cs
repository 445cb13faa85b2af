using UnityEngine;

public class DeadZone : MonoBehaviour {

	private 	GameObject 	_player;

	private void Awake()
	{
		// Awake throws if the scene has no PlayerController.
		_player = FindObjectOfType<PlayerController>().gameObject;
	}

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void OnTriggerEnter2D(Collider2D _coll)
	{
		// Any "Player"-tagged collider respawns the cached player, not the collider's own object.
		if(_coll.tag == "Player")
		{
			_player.GetComponent<PlayerController>().Respawn();
		}
	}
}
