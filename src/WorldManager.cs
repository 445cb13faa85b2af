using UnityEngine;

/// <summary>
/// One in the scene. ActualTable is the level's current table (screen); PreviousTable is the one
/// saved with the last checkpoint, which a respawn goes back to.
/// </summary>
public class WorldManager : MonoBehaviour
{
	public	int	ActualTable { get; set; }
	public	int	PreviousTable { get; set; }
}
