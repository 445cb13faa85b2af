// The start. Unity is the host that loads these scripts; here this program does the host's part
// on the engine stand-in: it builds one small level in code, holds the Horizontal axis right and
// runs frames, printing what happens, until the "End" level is loaded.
using UnityEngine;

static class Program
{
	static int Main()
	{
		// The hero runs on a flat line: the stand-in has no ground response, so he has no gravity.
		GameObject hero = At("Hero", 0);
		hero.tag = "Player";
		hero.AddComponent<BoxCollider2D>();
		hero.AddComponent<Rigidbody2D>().gravityScale = 0;
		PlayerController player = hero.AddComponent<PlayerController>();
		player._horizontalSpeed = 5;
		player._jumpForce = 400;
		player._anim = hero.AddComponent<Animator>();

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraController>()._Zoffset = -10;
		new GameObject("Firefly").AddComponent<FireflyController>()._speed = 10;
		new GameObject("World").AddComponent<WorldManager>();
		Trigger("CheckPoint", 4).AddComponent<CheckPoint>();

		GameObject end = Trigger("TheEnd", 10);
		TheEnd theEnd = end.AddComponent<TheEnd>();
		theEnd._texture = end.AddComponent<GUITexture>();
		theEnd._texture.color = Color.black;
		theEnd._playerNode = At("Player node", 13);
		theEnd._cameraNode = At("Camera node", 15);
		theEnd._cameraSpeed = 1;
		theEnd._startingFadeSpeed = 3;
		theEnd._endingFadeSpeed = 0.5f;

		Input.SetAxis("Horizontal", 1);
		Host.Frame();
		Vector3 checkPoint = player.CheckPoint;
		bool fadedIn = false, walking = false;
		for (int frame = 1; frame < 1000; frame++)
		{
			Host.Frame();
			string time = $"{frame * Time.deltaTime:0.00} s:";
			if (!fadedIn && !theEnd._texture.enabled)
				System.Console.WriteLine($"{time} cover faded in");
			fadedIn |= !theEnd._texture.enabled;
			if (player.CheckPoint != checkPoint)
				System.Console.WriteLine($"{time} checkpoint taken at {player.CheckPoint}");
			checkPoint = player.CheckPoint;
			if (!walking && !player.CanMove)
				System.Console.WriteLine($"{time} scripted walk: the hero is locked, the camera pans to the camera node");
			walking |= !player.CanMove;
			if (Application.loadedLevelName == "End")
			{
				System.Console.WriteLine($"{time} level \"End\" loaded at cover alpha {theEnd._texture.color.a:0.00}; hero at {hero.transform.position}, camera at {camera.transform.position}");
				return 0;
			}
		}
		System.Console.WriteLine("the \"End\" level was never loaded");
		return 1;
	}

	static GameObject At(string name, float x)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, 0, 0);
		return g;
	}

	// A 1 x 1 trigger zone at (x, 0).
	static GameObject Trigger(string name, float x)
	{
		GameObject g = At(name, x);
		g.AddComponent<BoxCollider2D>().isTrigger = true;
		return g;
	}
}
