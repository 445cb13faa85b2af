/*
 * Two colliders start enabled. ActiveSpikes flips both together, and a player entering this
 * trigger disables both before respawning.
 */
using UnityEngine;

public class Spikes_animEvent : MonoBehaviour 
{
	public	Collider2D _spikeZone;
	public	Collider2D _colliderZone;

	private void Awake()
	{
		_spikeZone.enabled = true;
		_colliderZone.enabled = true;
	}

	private void OnTriggerEnter2D(Collider2D _col)
	{
		if(_col.tag == "Player")
		{
			_colliderZone.enabled = false;
			_spikeZone.enabled = false;
			_col.GetComponent<PlayerController>().Respawn();
		}
	}

	public void	ActiveSpikes()
	{
		_spikeZone.enabled = !_spikeZone.enabled;
		// Both flip together and both start enabled in Awake, so until a player hit disables them
		// they stay in the same state.
		_colliderZone.enabled = !_colliderZone.enabled;
	}
}
