using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scenes share the engine's one running scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the tests' small scenes in code, joined as the game's scenes join the scripts.
static class Level
{
	// A new scene: its WorldManager, the main camera at z -10, and the hero at (x, y), tagged
	// "Player", on a body without gravity so that he stays where the test puts him.
	public static PlayerController Hero(float x = 0, float y = 0)
	{
		Host.Reset();
		Spawned.all.Clear();
		new GameObject("World").AddComponent<WorldManager>();
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		GameObject hero = Box("Hero", x, y, false);
		hero.tag = "Player";
		hero.AddComponent<Rigidbody2D>().gravityScale = 0;
		PlayerController player = hero.AddComponent<PlayerController>();
		player._horizontalSpeed = 5;
		player._jumpForce = 400;
		player._anim = hero.AddComponent<Animator>();
		return player;
	}

	// A 1 x 1 box collider at (x, y).
	public static GameObject Box(string name, float x, float y, bool trigger = true)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<BoxCollider2D>().isTrigger = trigger;
		return g;
	}

	// A body that isn't the hero: the scripts must leave it alone.
	public static void Crate(float x, float y) => Box("Crate", x, y, false).AddComponent<Rigidbody2D>().gravityScale = 0;

	public static Transform Mark(float x, float y)
	{
		Transform t = new GameObject("Mark").transform;
		t.position = new Vector3(x, y, 0);
		return t;
	}

	public static void Put(Component c, float x, float y) => c.transform.position = new Vector3(x, y, 0);

	// Whether the hero stands at his checkpoint.
	public static bool AtCheckPoint(PlayerController hero) => hero.transform.position == hero.CheckPoint;
}

// On a prefab: its running copies list themselves.
class Spawned : MonoBehaviour
{
	public static readonly List<Spawned> all = new List<Spawned>();

	void Awake() => all.Add(this);
}
