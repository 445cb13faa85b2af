using UnityEngine;
using Xunit;

public class HazardTests
{
	[Fact]
	public void DeadZoneRespawnsTheHero() => RespawnsTheHeroOnEntry<DeadZone>();

	[Fact]
	public void MonsterTriggerRespawnsTheHero() => RespawnsTheHeroOnEntry<MonsterTrigger>();

	[Fact]
	public void SpikesRespawnTheHero() => RespawnsTheHeroOnEntry<Spikes>();

	// Another body entering changes nothing; the hero entering is sent back to his checkpoint.
	static void RespawnsTheHeroOnEntry<T>() where T : MonoBehaviour
	{
		PlayerController hero = Level.Hero(-5, 0);
		Level.Box("Hazard", 0, 0).AddComponent<T>();
		Host.Frame();
		Level.Put(hero, -3, 0);
		// The crate enters the hazard while the hero stands clear at -3, so his staying there
		// shows that another body is ignored.
		Level.Crate(0, 0);
		Host.Frame();
		Assert.Equal(new Vector3(-3, 0, 0), hero.transform.position);

		Level.Put(hero, 0, 0);
		Host.Frame();
		Assert.True(Level.AtCheckPoint(hero));
	}

	[Fact]
	public void CanonShootsAtItsPaceAndItsBulletsRespawnTheHero()
	{
		PlayerController hero = Level.Hero(-5, 0);
		// Host.Prefab keeps the bullet template out of the scene, so FindObjectOfType finds only
		// bullets the canon has fired.
		GameObject bullet = Host.Prefab("Bullet");
		bullet.AddComponent<BoxCollider2D>().isTrigger = true;
		bullet.AddComponent<Bullet>()._speed = 10;
		Canon canon = new GameObject("Canon").AddComponent<Canon>();
		canon._delay = 1;
		canon._rate = 2;
		canon._bullet = bullet;
		canon._startBullet = Level.Mark(5, 0);
		canon._direction = new Vector2(-1, 0);
		canon._anim = canon.gameObject.AddComponent<Animator>();
		Host.Frame();
		Level.Put(hero, 0, 0);

		// These 48 frames, after the first one, bring game time to 0.98 s, under the 1 s _delay,
		// so there is no shot yet. The 3 frames after reach 1.04 s.
		Host.Run(0.96f);
		Assert.Empty(canon._anim.triggers);
		Host.Run(0.06f);
		Assert.Equal(new[] { "shoot" }, canon._anim.triggers);
		Assert.Null(GameObject.FindObjectOfType<Bullet>());

		Host.Run(0.5f);
		Vector3 shot = GameObject.FindObjectOfType<Bullet>().transform.position;
		// Moving left at 10 units per second from the mark at x = 5, a bullet between 4 and 4.99
		// has flown at most 1 unit, five frames' worth.
		Assert.InRange(shot.x, 4, 4.99f);
		Assert.Equal(0, shot.y);

		// These 72 frames let the bullet reach the hero at x = 0 and bring the total to 149
		// frames, 2.98 s. That is under _delay plus _rate, 3 s, where the test expects the second
		// shot, and the next 3 frames cross it.
		Host.Run(1.44f);
		Assert.True(Level.AtCheckPoint(hero));
		Assert.Null(GameObject.FindObjectOfType<Bullet>());
		Assert.Single(canon._anim.triggers);
		Host.Run(0.06f);
		Assert.Equal(2, canon._anim.triggers.Count);
	}

	// A block at (x, 0) that rises 3 units and comes back, after half a second.
	static CrushingBloc Bloc(float x)
	{
		CrushingBloc bloc = Level.Box("Bloc", x, 0).AddComponent<CrushingBloc>();
		bloc._delay = bloc._waitTime = 0.5f;
		bloc._revealSpeed = bloc._disappearSpeed = 10;
		bloc._direction = new Vector3(0, 3, 0);
		// An empty array of particle marks; the first crushing test swaps in two.
		bloc._particlePosition = new Transform[0];
		return bloc;
	}

	[Fact]
	public void CrushingBlocComesBackOnTheGroundedHeroAndDropsItsParticles()
	{
		PlayerController hero = Level.Hero(-5, 0);
		Level.Box("Ground", 0, -1, false);
		CrushingBloc bloc = Bloc(0);
		bloc._particles = Host.Prefab("Dust");
		bloc._particles.AddComponent<Spawned>();
		bloc._particlePosition = new[] { Level.Mark(-1, 0), Level.Mark(1, 0) };
		Host.Frame();
		// Under the block at rest: it doesn't crush yet.
		Level.Put(hero, 0, 0);
		Assert.True(Host.RunUntil(() => bloc.transform.position.y == 3, 1));
		Assert.True(hero.Grounded);
		Assert.Equal(Vector3.zero, hero.transform.position);

		Assert.True(Host.RunUntil(() => Level.AtCheckPoint(hero), 1));
		Assert.True(Host.RunUntil(() => Spawned.all.Count == 2, 0.5f));
		Assert.Equal(new Vector3(-1, 0, 0), Spawned.all[0].transform.position);
		Assert.Equal(new Vector3(1, 0, 0), Spawned.all[1].transform.position);
		Assert.Equal(new Vector3(270, 0, 0), Spawned.all[1].transform.eulerAngles);
		Assert.Equal(Vector3.zero, bloc.transform.position);
		// And again.
		Assert.True(Host.RunUntil(() => bloc.transform.position.y == 3, 1));
	}

	[Fact]
	public void CrushingBlocSparesTheHeroInTheAirButANonCrushingOneRespawnsHimOnAnyTouch()
	{
		PlayerController hero = Level.Hero(-5, 0);
		Bloc(0);
		Bloc(10)._crushing = false;
		Host.Frame();
		Level.Put(hero, 0, 0);
		Host.Run(2);
		Assert.Equal(Vector3.zero, hero.transform.position);

		Level.Put(hero, 10, 0);
		Host.Frame();
		Assert.True(Level.AtCheckPoint(hero));
	}

	[Fact]
	public void RetractableSpikesGoOutAndBackForeverOnlyWithAnAnimator()
	{
		Host.Reset();
		Spikes moving = Spike(0), still = Spike(5);
		moving._anim = moving.gameObject.AddComponent<Animator>();
		// After Reset, 25 frames bring game time to 0.5 s with the spike still at rest. At 10
		// units per second its 2-unit rise then takes 0.2 s, inside the 0.3 s RunUntil allows.
		Host.Run(0.5f);
		Assert.Equal(0, moving.transform.position.y);
		Assert.True(Host.RunUntil(() => moving.transform.position.y == 2, 0.3f));
		// These 20 frames, 0.4 s, stay under the 0.5 s _waitTime, so the spike must still be out.
		Host.Run(0.4f);
		Assert.Equal(2, moving.transform.position.y);
		Assert.True(Host.RunUntil(() => moving.transform.position.y == 0, 0.4f));
		Assert.True(Host.RunUntil(() => moving.transform.position.y == 2, 1));
		Assert.Equal(new Vector3(5, 0, 0), still.transform.position);
	}

	static Spikes Spike(float x)
	{
		Spikes spikes = Level.Box("Spikes", x, 0).AddComponent<Spikes>();
		spikes._retractable = true;
		spikes._delay = spikes._waitTime = 0.5f;
		spikes._revealSpeed = spikes._disappearSpeed = 10;
		spikes._distance = 2;
		spikes._direction = 1;
		return spikes;
	}

	[Fact]
	public void AnimEventSpikesRespawnTheHeroAndTheAnimationTogglesThem()
	{
		PlayerController hero = Level.Hero(-5, 0);
		GameObject spikes = Level.Box("Spikes", 0, 0);
		Spikes_animEvent events = spikes.AddComponent<Spikes_animEvent>();
		// GetComponent returns the first BoxCollider2D on the object, the one Level.Box added, so
		// the two fields hold different colliders.
		events._spikeZone = spikes.GetComponent<BoxCollider2D>();
		events._colliderZone = spikes.AddComponent<BoxCollider2D>();
		// Both start disabled, so the next assert sees what the first frame turns on.
		events._spikeZone.enabled = events._colliderZone.enabled = false;
		Host.Frame();
		Assert.True(events._spikeZone.enabled && events._colliderZone.enabled);

		Level.Put(hero, 0, 0);
		Host.Frame();
		Assert.True(Level.AtCheckPoint(hero));
		Assert.False(events._spikeZone.enabled || events._colliderZone.enabled);
		events.ActiveSpikes();
		Assert.True(events._spikeZone.enabled && events._colliderZone.enabled);
		events.ActiveSpikes();
		Assert.False(events._spikeZone.enabled || events._colliderZone.enabled);
	}
}
