/*
 * When the player touches this trigger, it stores the player's respawn position and copies the
 * world manager's ActualTable into PreviousTable.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour 
{
	private		Transform	_respawnPoint;
	private		WorldManager _worldManager;

	private void Start()
	{
		// The first child marks the respawn spot if there is one; otherwise this object's own
		// position is used.
		_respawnPoint = transform.childCount > 0 ? transform.GetChild(0) : transform;
		_worldManager = FindObjectOfType<WorldManager>();
	}

	private void OnTriggerEnter2D(Collider2D _col)
	{
		if(_col.tag == "Player" && _respawnPoint)
		{
			_col.GetComponent<PlayerController>().CheckPoint = _respawnPoint.position;
			_worldManager.PreviousTable = _worldManager.ActualTable;
		}
	}
}
