/*
 * Checks the hero's controller over whole frames: running and jumping from a ground box, climbing,
 * and respawning, then that his input is ignored while he is locked or has no ground under him.
 */
using UnityEngine;
using Xunit;

public class HeroTests
{
	[Fact]
	public void RunsJumpsFromTheGroundClimbsAndRespawnsStandingStill()
	{
		PlayerController hero = Level.Hero();
		Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
		// A solid box one unit below him, so its top meets the bottom of his 1 x 1 collider and he
		// counts as grounded.
		Level.Box("Ground", 0, -1, false);
		Host.Frame();
		Assert.True(hero.Grounded);

		Input.SetAxis("Horizontal", 1);
		Input.PressButton("Jump");
		Host.Frame();
		// Run speed 5 times axis 1 gives 5, and jump force 400 times 0.02 gives 8.
		Assert.Equal(5, body.velocity.x, 3);
		// The jump force acts over one 0.02 s step.
		Assert.Equal(8, body.velocity.y, 3);
		Assert.Equal(1, hero._anim.GetFloat("speed"));
		Assert.Equal(new[] { "jump" }, hero._anim.triggers);

		hero.Climbing = true;
		Input.SetAxis("Vertical", -1);
		Host.Frame();
		Assert.Equal(-5, body.velocity.y, 3);

		body.isKinematic = true;
		hero.Respawn();
		Assert.Equal(Vector3.zero, hero.transform.position);
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.False(body.isKinematic);
	}

	[Fact]
	public void IgnoresHisInputWhileLockedAndDoesNotJumpInTheAir()
	{
		PlayerController hero = Level.Hero();
		hero.CanMove = false;
		Input.SetAxis("Horizontal", 1);
		Input.PressButton("Jump");
		Host.Run(0.1f);
		Assert.Equal(Vector3.zero, hero.transform.position);

		hero.CanMove = true;
		// This scene has no ground box, so the press must not jump.
		Input.PressButton("Jump");
		Host.Frame();
		Assert.Empty(hero._anim.triggers);
		Assert.Equal(0, hero.GetComponent<Rigidbody2D>().velocity.y);
	}
}
