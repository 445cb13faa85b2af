/*
 * Checks the level scripts that react to the hero: a light zone, a checkpoint, a moving body that
 * carries him, a ladder and a block dragged by right-click. Most tests first show that a body
 * other than the hero, missing input or a click in the wrong place leaves the script alone. They
 * then give it the hero or the real input and check the result after whole frames.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void AmbientLightEasesToTheZonesColourWhenTheHeroEntersAndStopsThere()
	{
		PlayerController hero = Level.Hero(-5, 0);
		AmbientLightSet zone = Level.Box("Light", 0, 0).AddComponent<AmbientLightSet>();
		zone._newColor = Color.red;
		zone._changeSpeed = 5;
		// A crate inside the zone must leave the light alone; only the hero starts it.
		Level.Crate(0, 0);
		Host.Run(0.5f);
		Assert.Equal(default(Color), RenderSettings.ambientLight);

		Level.Put(hero, 0, 0);
		Host.Frame();
		// One frame in, red is only partly reached, because the colour eases rather than jumps.
		Assert.InRange(RenderSettings.ambientLight.r, 0.05f, 0.5f);
		Assert.True(Host.RunUntil(() => RenderSettings.ambientLight == Color.red, 5));
		Host.Frame();
		// Once red is reached the zone stops, so a colour set afterwards is kept.
		RenderSettings.ambientLight = Color.black;
		Host.Run(0.5f);
		Assert.Equal(Color.black, RenderSettings.ambientLight);
	}

	[Fact]
	public void CheckPointSavesTheRespawnPointAndTheTableThatARespawnRestores()
	{
		PlayerController hero = Level.Hero();
		Level.Box("CheckPoint", 3, 0).AddComponent<CheckPoint>();
		WorldManager world = GameObject.FindObjectOfType<WorldManager>();
		world.ActualTable = 2;
		// A crate in the checkpoint must save nothing, so PreviousTable stays 0.
		Level.Crate(3, 0);
		Host.Frame();
		Assert.Equal(0, world.PreviousTable);

		Level.Put(hero, 3, 0);
		Host.Frame();
		Assert.Equal(new Vector3(3, 0, 0), hero.CheckPoint);
		Assert.Equal(2, world.PreviousTable);

		world.ActualTable = 3;
		Level.Put(hero, 8, 0);
		// Respawning brings him back to (3, 0) and restores table 2 over the later 3.
		hero.Respawn();
		Assert.Equal(new Vector3(3, 0, 0), hero.transform.position);
		Assert.Equal(2, world.ActualTable);

		// A checkpoint with a child marker respawns him at the marker.
		GameObject marked = Level.Box("Marked CheckPoint", 6, 0);
		marked.AddComponent<CheckPoint>();
		Level.Mark(6, 2).SetParent(marked.transform);
		Host.Frame();
		Level.Put(hero, 6, 0);
		Host.Frame();
		Assert.Equal(new Vector3(6, 2, 0), hero.CheckPoint);
	}

	[Fact]
	public void AMovingBodyPushesTheHeroItOverlapsByItsHorizontalSpeed()
	{
		PlayerController hero = Level.Hero();
		// He is locked so that his own input does not overwrite the velocity the platform adds.
		hero.CanMove = false;
		GameObject platform = Level.Box("Platform", 0, 0);
		Rigidbody2D body = platform.AddComponent<Rigidbody2D>();
		body.velocity = new Vector2(2, 0);
		InheritVelocity inherit = platform.AddComponent<InheritVelocity>();
		inherit._playerDrag = 3;
		inherit._gravity = false;
		Host.Run(0.1f);
		Assert.Equal(0, body.gravityScale);

		float before = hero.GetComponent<Rigidbody2D>().velocity.x;
		Host.Frame();
		Assert.True(before > 0);
		// Each frame adds drag times platform speed times the step: 3 x 2 x 0.02 = 0.12 at a 0.02
		// s step.
		Assert.Equal(3 * 2 * Time.deltaTime, hero.GetComponent<Rigidbody2D>().velocity.x - before, 4);
	}

	[Fact]
	public void LadderClimbsOnVerticalInputAndGivesGravityBackAtTheTop()
	{
		PlayerController hero = Level.Hero();
		Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
		body.gravityScale = 0.5f;
		GameObject ladder = Level.Box("Ladder", 0, 1);
		// The ladder spans y -0.5 to 2.5, covering the hero at the origin, and the landing sits
		// just above its top.
		ladder.GetComponent<BoxCollider2D>().size = new Vector2(1, 3);
		Ladder rungs = ladder.AddComponent<Ladder>();
		rungs._palier = Level.Box("Landing", 0, 3, false).GetComponent<BoxCollider2D>();
		Host.Run(0.1f);
		// Standing on the ladder without vertical input does not start a climb.
		Assert.False(hero.Climbing);

		Input.SetAxis("Vertical", 1);
		Host.Frame();
		Assert.True(hero.Climbing);
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.Equal(0, body.gravityScale);
		// The landing's collider is off while he climbs, so he can pass up through it.
		Assert.False(rungs._palier.enabled);

		Assert.True(Host.RunUntil(() => !hero.Climbing, 2));
		Assert.True(hero.transform.position.y > 2.5f);
		// Gravity comes back as 1, not the 0.5 he started with.
		Assert.Equal(1, body.gravityScale);
		Assert.True(rungs._palier.enabled);
	}

	// From a right-click beside it, then on it: the block follows the firefly to the mouse, on
	// the axes that its tag leaves, and is let go with the gravity that its tag gives.
	[Theory]
	[InlineData("Untagged", 3, 3, 1)]
	[InlineData("leftRight", 3, 2, 0)]
	[InlineData("upDown", 2, 3, 0)]
	public void RightClickDragsABlockBehindTheFirefly(string tag, float x, float y, float gravity)
	{
		Level.Hero(-3, -3);
		FireflyController firefly = new GameObject("Firefly").AddComponent<FireflyController>();
		firefly._speed = 20;
		Level.Put(firefly, 2, 2);
		GameObject block = Level.Box("Block", 2, 2, false);
		block.tag = tag;
		// Layer 8 matches the mask 1 << 8 set below, so the block can be found under the cursor.
		block.layer = 8;
		Rigidbody2D body = block.AddComponent<Rigidbody2D>();
		MovableBlock movable = block.AddComponent<MovableBlock>();
		movable._dragMultiplier = 5;
		movable._myLM.value = 1 << 8;

		Input.mousePosition = new Vector3(400, 300, 0);
		// (400, 300) is the world origin, two units from the block, so this click grabs nothing
		// and gravity stays 1.
		Input.PressMouse(1);
		Host.Frame();
		Assert.Equal(1, body.gravityScale);

		// A screen pixel is 1/60 of a unit: (520, 420) is the block's (2, 2).
		Input.mousePosition = new Vector3(520, 420, 0);
		Input.PressMouse(1);
		Host.Frame();
		Assert.Equal(0, body.gravityScale);
		// (580, 480) is (3, 3); a leftRight block keeps y 2, and an upDown block keeps x 2.
		Input.mousePosition = new Vector3(580, 480, 0);
		Host.Run(1);
		Assert.Equal(x, block.transform.position.x, 0.15);
		Assert.Equal(y, block.transform.position.y, 0.15);

		Input.ReleaseMouse(1);
		Host.Frame();
		Assert.Equal(gravity, body.gravityScale);
	}
}
