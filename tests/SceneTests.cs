/*
 * Runs the two animatic cutscenes and the ending scene, checking the hero, firefly, camera and
 * speech bubbles as they go. Scene<T> builds one layout for either animatic. The tests then either
 * call its steps directly through Management or let the hero walk into its trigger. Time-based
 * effects are waited on with RunUntil and a time limit, and positions are checked against the
 * marks the layout places.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneTests
{
	// The hero, the firefly, the camera following him, and the scene's trigger with its marks
	// and its hidden bubbles; Animatic_02 also gets its cover and the hero's lowest height.
	static T Scene<T>(out PlayerController hero, out FireflyController firefly) where T : MonoBehaviour
	{
		hero = Level.Hero(-2, 0);
		firefly = new GameObject("Firefly").AddComponent<FireflyController>();
		firefly._speed = 10;
		CameraController follow = Camera.main.gameObject.AddComponent<CameraController>();
		follow._Zoffset = -10;
		follow._backSpeed = 1;
		T scene = Level.Box("Scene", 0, 0).AddComponent<T>();
		// The two animatic types are filled through the same field names, and dynamic lets one
		// helper set them without a shared type.
		dynamic animatic = scene;
		animatic._playerPositions = new[] { Level.Mark(2, 0), Level.Mark(4, 0) };
		animatic._fireflyPosition = new[] { Level.Mark(1, 3), Level.Mark(5, 3) };
		animatic._cameraDisplacent = new[] { Level.Mark(3, 2), Level.Mark(6, 2) };
		GameObject[] bubbles = new GameObject[5];
		for (int i = 0; i < bubbles.Length; i++)
		{
			bubbles[i] = new GameObject("Bubble");
			bubbles[i].SetActive(false);
		}
		animatic._bubbles = bubbles;
		if (scene is Animatic_02 second)
		{
			second._texture = scene.gameObject.AddComponent<GUITexture>();
			second._fadeTime = 0.5f;
			second._playerLimit = Level.Mark(0, -1);
		}
		return scene;
	}

	/// <summary>
	/// Converting to Vector2 drops z, so the camera's depth of -10 does not count, and anything
	/// within half a unit counts as there.
	/// </summary>
	static bool Near(Component c, float x, float y) => Vector2.Distance(c.transform.position, new Vector2(x, y)) < 0.5f;

	[Fact]
	public void Animatic01StepsRunWhenCalled() => StepsRunWhenCalled<Animatic_01>();

	[Fact]
	public void Animatic02StepsRunWhenCalled() => StepsRunWhenCalled<Animatic_02>();

	// Each step sends the firefly, pans the camera or walks the hero, then shows its bubble (a
	// missing bubble 3 is skipped); the last gives everything back and removes the scene.
	static void StepsRunWhenCalled<T>() where T : MonoBehaviour
	{
		T scene = Scene<T>(out PlayerController hero, out FireflyController firefly);
		dynamic animatic = scene;
		GameObject[] bubbles = animatic._bubbles;
		bubbles[3] = null;
		CameraController follow = Camera.main.GetComponent<CameraController>();
		// Starting locked means Step_final's check proves that it hands every lock back.
		hero.CanMove = hero.CanShoot = firefly._canMove = false;
		Host.Frame();

		animatic.Management("Step_1");
		Assert.False(follow.Controlled);
		Assert.True(Host.RunUntil(() => bubbles[1].activeSelf, 2));
		// (3, 2) is the first camera mark.
		Assert.True(Near(Camera.main, 3, 2));

		animatic.Management("Step_2");
		Assert.True(Host.RunUntil(() => bubbles[2].activeSelf, 2));
		Assert.True(hero.transform.position.x > 2);
		// The firefly sits exactly on its first mark.
		Assert.Equal(new Vector3(1, 3, 0), firefly.transform.position);

		animatic.Management("Step_3");
		Assert.Equal("jump", hero._anim.triggers[0]);
		Assert.True(Host.RunUntil(() => hero.transform.position.x > 4, 2));
		// With no bubble 3 to wait for, a fixed 1.1 s passes before the next step.
		Host.Run(1.1f);

		animatic.Management("Step_4");
		Assert.True(Host.RunUntil(() => bubbles[4].activeSelf, 2));
		// (6, 2) and (5, 3) are the second camera and firefly marks.
		Assert.True(Near(Camera.main, 6, 2));
		Host.Run(0.2f);
		Assert.Equal(new Vector3(5, 3, 0), firefly.transform.position);

		animatic.Management("CameraTransition");
		Host.Run(0.6f);
		// Animatic_02 ends on size 6 and Animatic_01 on 5.
		Assert.Equal(scene is Animatic_02 ? 6 : 5, Camera.main.orthographicSize);

		animatic.Management("Step_final");
		Host.Frame();
		Assert.True(hero.CanMove && hero.CanShoot && firefly._canMove && firefly.BackToPlayer && follow.Controlled);
		// Through T's constraint, UnityEngine.Object's equality makes a destroyed scene equal
		// null, so this checks that the scene removed itself.
		Assert.True(scene == null);
		// Off its mark, back to the mouse.
		Assert.NotEqual(new Vector3(5, 3, 0), firefly.transform.position);
	}

	[Fact]
	public void Animatic01EntryFreezesTheFireflyThenLocksTheHeroAndShowsBubble0()
	{
		Animatic_01 scene = Scene<Animatic_01>(out PlayerController hero, out FireflyController firefly);
		// A crate inside the trigger must not start the scene; only the hero does.
		Level.Crate(0, 0);
		Host.Frame();
		Assert.True(firefly._canMove);

		Level.Put(hero, 0, 0);
		Host.Frame();
		// Entry takes two frames: on the first the firefly freezes while the hero can still move,
		// and on the next the hero is locked.
		Assert.False(firefly._canMove);
		Assert.True(hero.CanMove);
		Vector3 frozen = firefly.transform.position;
		Host.Frame();
		Assert.Equal(frozen, firefly.transform.position);
		Assert.False(hero.CanMove || hero.CanShoot);
		Assert.True(scene._bubbles[0].activeSelf);

		// Entered again without bubble 0: it is skipped.
		hero.CanMove = true;
		scene._bubbles[0] = null;
		// Stepping out and back in makes a fresh entry.
		Level.Put(hero, -2, 0);
		Host.Frame();
		Level.Put(hero, 0, 0);
		// 0.04 s gives the two-frame entry time to lock him.
		Host.Run(0.04f);
		Assert.False(hero.CanMove);
	}

	[Fact]
	public void Animatic02PlaysItsDemoThenFadesReframesAndHandsBack()
	{
		Animatic_02 scene = Scene<Animatic_02>(out PlayerController hero, out FireflyController firefly);
		CameraController follow = Camera.main.GetComponent<CameraController>();
		GUITexture cover = scene._texture;
		Host.Frame();
		Level.Put(hero, 0, 0);
		Host.Frame();
		Assert.False(firefly._canMove);
		// With gravity on, he would fall below the limit mark at y -1 unless the scene holds him.
		hero.GetComponent<Rigidbody2D>().gravityScale = 1;

		float lowest = 0, released = 0, furthest = 0;
		bool black = false;
		Assert.True(Host.RunUntil(() =>
		{
			// Size 6 shows that the camera has been handed back, so heights before it go to lowest
			// and heights after it go to released.
			if (Camera.main.orthographicSize != 6)
				lowest = Math.Min(lowest, hero.transform.position.y);
			else
				released = Math.Min(released, hero.transform.position.y);
			furthest = Math.Max(furthest, hero.transform.position.x);
			black |= cover.color == Color.black;
			// A destroyed scene converts to false, which ends the wait, with 6 s as the limit.
			return !scene;
		}, 6));

		Assert.True(furthest > 2);
		Assert.Equal(new[] { "jump", "jump" }, hero._anim.triggers);
		// Kept above the limit until the camera is handed back, then let fall.
		Assert.InRange(lowest, -1.2f, 0);
		Assert.True(released < -2);
		Assert.True(black);
		Assert.Equal(Color.clear, cover.color);
		Assert.Equal(6, Camera.main.orthographicSize);
		// After its demo the scene leaves the follower at depth -7 and back speed 0, not the -10
		// and 1 it was given.
		Assert.Equal(-7, follow._Zoffset);
		Assert.Equal(0, follow._backSpeed);
		Assert.True(hero.CanMove && hero.CanShoot && firefly._canMove && follow.Controlled);
	}

	[Fact]
	public void TheEndFadesInThenWalksPansFadesOutAndLoadsTheEnd()
	{
		PlayerController hero = Level.Hero();
		CameraController follow = Camera.main.gameObject.AddComponent<CameraController>();
		follow._Zoffset = -10;
		GameObject end = Level.Box("TheEnd", 2, 0);
		TheEnd theEnd = end.AddComponent<TheEnd>();
		GUITexture cover = theEnd._texture = end.AddComponent<GUITexture>();
		cover.color = Color.black;
		theEnd._playerNode = Level.Mark(4, 0).gameObject;
		theEnd._cameraNode = Level.Mark(6, 1).gameObject;
		theEnd._cameraSpeed = 1;
		theEnd._startingFadeSpeed = 5;
		theEnd._endingFadeSpeed = 0.5f;
		Host.Frame();
		Assert.Equal(600, cover.pixelInset.height);
		// The fade-in at speed 5 must finish and disable the cover within 1 s.
		Assert.True(Host.RunUntil(() => !cover.enabled, 1));
		Assert.Equal(Color.clear, cover.color);

		Input.SetAxis("Horizontal", 1);
		// Walking right from x 0 takes him into the end trigger at x 2, which locks him.
		Assert.True(Host.RunUntil(() => !hero.CanMove, 1));
		Assert.False(hero.CanShoot || follow.Controlled);
		// Meanwhile he walks to the player mark at x 4 and the camera pans to (6, 1), and the slow
		// fade-out at speed 0.5 is only about 0.6 opaque when the level loads.
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "End", 5));
		Assert.InRange(cover.color.a, 0.6f, 0.61f);
		Assert.True(hero.transform.position.x > 4);
		Assert.True(Near(Camera.main, 6, 1));
	}
}
