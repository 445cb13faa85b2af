/*
 * Calls Respawn on the player found in Awake whenever a collider tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class MonsterTrigger : MonoBehaviour {

	private		GameObject	_player;
	public		GameObject	_parent;

	private void Awake()
	{
		_player = FindObjectOfType<PlayerController>().gameObject;
	}

	private void OnTriggerEnter2D(Collider2D _coll)
	{
		if(_coll.tag == "Player")
		{
			_player.GetComponent<PlayerController>().Respawn();
		}
	}
}
