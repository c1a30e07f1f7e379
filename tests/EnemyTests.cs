/*
 * Tests for enemies in a running level: spawning, flying their paths, firing, taking damage, bomb
 * kills, boss timing, gold drops and bosses built from several parts. Kills sums the per-type kill
 * counters in UIManager.enemyNum. Shielded keeps the player alive by renewing the shield every
 * second, and Bomb fires the skill and waits for it to play out. Waits with World.Do and single
 * EngineHost.Step frames move time forward. Every loop is bounded by game time or a frame count,
 * so a game that never reaches a state fails an assert rather than hanging.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	static int Kills
	{
		// Across the tests, indices 0 and 1 count planes, 2 counts the type shown on the win
		// screen, and 4 and 5 count guns.
		get { return UIManager.enemyNum.Sum(); }
	}

	/// <summary>Waits with the player's shield up (as after a bomb), so the level runs on.</summary>
	static void Shielded(float seconds)
	{
		// One shield and one second per pass, so any fraction rounds up: Shielded(2.5) runs three
		// passes, at t of 0, 1 and 2.
		for (float t = 0; t < seconds; t += 1f)
		{
			PCManager.PCManagerScript.InsShield();
			World.Do("wait 1");
		}
	}

	static void Bomb()
	{
		PCManager.PCManagerScript.Skill();
		World.Do("wait 4");
	}

	[Fact]
	public void EnemiesSpawnFlyTheirPathsFireAndDieCounted()
	{
		World.Level(0);
		Assert.Empty(Object.FindObjectsOfType<NpcPlane01>());

		World.Do("wait 3");
		NpcPlane01 plane = Object.FindObjectsOfType<NpcPlane01>()[0];
		Transform point = plane.transform.parent;
		// Each plane hangs under a point object that carries the PlanePath, and that point sits
		// under UIManager's npcPlanes.
		Assert.Same(UIManager.UIManagerScript.npcPlanes, point.parent);
		Assert.True(point.GetComponent<PlanePath>().enabled);
		Vector3 was = point.localPosition;
		World.Do("wait 1");
		Assert.NotEqual(was, point.localPosition);

		// Waits until the player first loses blood from 100, or for 30 seconds of game time.
		while (PCManager.blood == 100 && Time.time < 30f)
		{
			World.Do("wait 0.5");
		}
		Assert.Equal(0, Kills);
		// No plane has died yet, but enemy shots, seen as ParticleCollider objects, are in flight.
		Assert.NotEmpty(Object.FindObjectsOfType<ParticleCollider>());
		Assert.True(PCManager.blood < 100);

		int blood = PCManager.blood;
		// Waits for the first kill, up to 40 seconds. During this wait the player loses more than
		// 20 further blood, and the kill scores 20.
		while (Kills == 0 && Time.time < 40f)
		{
			World.Do("wait 0.5");
		}
		Assert.Equal(1, Kills);
		Assert.True(PCManager.blood < blood - 20);
		Assert.Equal(20, UIManager.score);
		Assert.NotEmpty(Object.FindObjectsOfType<Props>());
	}

	[Fact]
	public void EnemyGunFiresAVolleyEachIntervalUntilItsPlaneDies()
	{
		World.Level(0);
		World.Do("wait 3");
		NpcPlane01 plane = Object.FindObjectsOfType<NpcPlane01>()[0];
		FlowerAttribute flower = plane.flower;
		// Swapping in a Probe bullet lets the test count shots by their clone name.
		flower.bullet = EngineHost.NewPrefab("Probe");
		System.Func<int> shots = () => EngineHost.AllObjects().Count(o => o.name == "Probe(Clone)");
		// Waits run in real seconds, so the game-time interval is divided by time scale: an
		// interval of 3 at scale 1.5 becomes "wait 2".
		string interval = "wait " + flower.intervalTime / Time.timeScale;

		World.Do(interval);
		// Each interval fires one bullet for each entry in bulletPos.
		Assert.Equal(flower.bulletPos.Length, shots());
		World.Do(interval);
		Assert.Equal(2 * flower.bulletPos.Length, shots());

		plane.ApplyDamage(plane.maxBlood);
		World.Do("wait 0.1");
		// Once the plane dies, its gun is either destroyed or disabled, so no further shots come.
		Assert.False(flower != null && flower.enabled);
		World.Do(interval, interval);
		Assert.Equal(2 * flower.bulletPos.Length, shots());
	}

	[Fact]
	public void ShotsTakeAPlanesBloodByTheFireAttackAndKillItOnceForTwentyPoints()
	{
		World.Level(0);
		World.Do("wait 2.5");
		NpcPlane01 plane = Object.FindObjectsOfType<NpcPlane01>()[0];
		Transform point = plane.transform.parent;
		point.GetComponent<PlanePath>().enabled = false;
		// With its path stopped, the plane sits 20 units ahead of the player along z, where the
		// player's shots reach it.
		point.position = PCManager.PCManagerScript.pcObj.position + new Vector3(0f, 0f, 20f);
		int fireAtt = PCManager.PCManagerScript.GetFireAtt();

		for (int f = 0; f < 200 && plane.maxBlood > 0; f++)
		{
			int blood = plane.maxBlood;
			EngineHost.Step();
			// Each frame's loss of blood must be a whole multiple of the fire attack; the loop
			// stops at 200 frames or at death.
			Assert.Equal(0, (blood - plane.maxBlood) % fireAtt);
		}
		Assert.True(plane.maxBlood <= 0);
		World.Do("wait 1");
		Assert.Equal(1, Kills);
		Assert.Equal(20, UIManager.score);
	}

	[Fact]
	public void BombKillsEachPlaneAndGunOnceForTwentyPoints()
	{
		World.Level(0);
		Shielded(12);
		Assert.NotEmpty(Object.FindObjectsOfType<NpcPlane01>());
		NpcBattery[] before = Object.FindObjectsOfType<NpcBattery>();

		Bomb();

		NpcBattery[] guns = Object.FindObjectsOfType<NpcBattery>();
		Assert.NotEmpty(guns);
		Assert.All(guns, g => Assert.True(g.maxBlood <= 0));
		// Guns the bomb killed behind the camera may have left with their ground piece since.
		int gone = before.Count(g => g == null && g.maxBlood <= 0);
		// Every gun killed, whether still present or already gone, is counted under indices 4 or
		// 5.
		Assert.Equal(guns.Length + gone, UIManager.enemyNum[4] + UIManager.enemyNum[5]);
		Assert.True(UIManager.enemyNum[0] + UIManager.enemyNum[1] > 0);
		Assert.Equal(20 * Kills, UIManager.score);
	}

	[Fact]
	public void BossComesAtBossTimeAndItsDeathOpensGameWin()
	{
		World.Level(0);
		// Stays shielded until one second before the boss time of level 1; the next 3 seconds must
		// bring the boss.
		while (Time.timeSinceLevelLoad < Levels.BossTime(1) - 1f)
		{
			Shielded(1);
		}
		Assert.Null(Object.FindObjectOfType<Boss01>());
		Shielded(3);
		Boss01 boss = Object.FindObjectOfType<Boss01>();
		Assert.NotNull(boss);
		Assert.Same(boss.transform, UIManager.npcBoss[0]);

		int score = UIManager.score;
		// Up to four bombs, stopping once the boss is over.
		for (int i = 0; i < 4 && !UIManager.bossOver; i++)
		{
			Bomb();
		}
		Assert.True(UIManager.bossOver);
		// The boss adds at least 300 to the score.
		Assert.True(UIManager.score >= score + 300);
		Assert.False(World.Open("GameWin(Clone)"));
		// The win screen is not open at the boss's death but appears within 8 seconds.
		World.Do("wait 8");
		Assert.True(World.Open("GameWin(Clone)"));
	}

	[Fact]
	public void BombingSiteCoinsFlyToThePlaneForTenGoldEach()
	{
		World.Level(0);
		Transform cam = Camera.main.transform;
		while (!Object.FindObjectsOfType<Props>().Any(p => p.type == 7) && Time.time < 60f)
		{
			PCManager.PCManagerScript.InsShield();
			BuildRay site = Object.FindObjectsOfType<BuildRay>().FirstOrDefault(b => b.enabled);
			Transform pc = PCManager.PCManagerScript.pcObj;
			if (site != null)
			{
				// The player holds the plane between the camera and the site until it fires.
				Vector3 d = site.transform.position - cam.position;
				// Moves the plane along the ray from the camera to the site, keeping its height.
				// With the camera at y 20, the plane at y 5 and the site at y 0, the factor is (5
				// - 20) / -20 = 0.75.
				pc.position = cam.position + d * ((pc.position.y - cam.position.y) / d.y);
			}
			EngineHost.Step();
		}
		// The site drops ten coins at 10 gold each, so collecting them adds 100 gold.
		Assert.Equal(10, Object.FindObjectsOfType<Props>().Count(p => p.type == 7));
		int gold = UIManager.golds;
		World.Do("wait 4");
		Assert.DoesNotContain(Object.FindObjectsOfType<Props>(), p => p.type == 7);
		Assert.Equal(gold + 100, UIManager.golds);
	}

	[Fact]
	public void BossDeathDropsItsGoldThatFliesToThePlane()
	{
		World.Level(0);
		Object.FindObjectOfType<NpcCreate>().SendMessage("CreateBoss");
		World.Do("wait 1");
		Boss01 boss = Object.FindObjectOfType<Boss01>();
		boss.ApplyDamage(boss.maxBlood);
		int gold = UIManager.golds;
		World.Do("wait 0.1");
		Assert.Single(Object.FindObjectsOfType<Props>(), p => p.type == 7);
		World.Do("wait 4");
		Assert.Equal(gold + 10, UIManager.golds);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(6)]
	public void BossIsBeatenOnlyAfterItsParts(int id)
	{
		World.Level(id);
		Object.FindObjectOfType<NpcCreate>().SendMessage("CreateBoss");
		// Up to ten 2-second rounds, until any box part has joined the enemy layer.
		for (int i = 0; i < 10 && !Object.FindObjectsOfType<BoxCollision>().Any(b => b.gameObject.layer == Enemies.Layer); i++)
		{
			Shielded(2);
		}
		BoxCollision[] parts = Object.FindObjectsOfType<BoxCollision>();
		Assert.All(parts, b => Assert.Equal(Enemies.Layer, b.gameObject.layer));

		bool coreAlone = false;
		for (int f = 0; f < 1500 && !UIManager.bossOver; f++)
		{
			// A bomb goes off every 200 frames, up to 1500 frames in all.
			if (f % 200 == 0)
			{
				PCManager.PCManagerScript.Skill();
			}
			EngineHost.Step();
			bool partsDown = parts.All(b => b.gameObject.layer == 0);
			// The boss may count as over only once every part has dropped to layer 0.
			Assert.True(partsDown || !UIManager.bossOver);
			// For level 6 only, the first frame with all parts down and the boss still alive
			// checks the core. The core must be on the enemy layer, be the only boss entry, and
			// fire with interval 1.
			if (id == 6 && partsDown && !UIManager.bossOver && !coreAlone)
			{
				coreAlone = true;
				Boss05 boss = Object.FindObjectOfType<Boss05>();
				Assert.Equal(Enemies.Layer, boss.gameObject.layer);
				Assert.Same(boss.transform, UIManager.npcBoss.Single());
				Assert.Equal(1f, boss.flower[4].intervalTime);
			}
		}
		Assert.True(UIManager.bossOver);
		// The core must fight on alone in level 6 only; in level 3 the boss ends without that
		// stage.
		Assert.Equal(id == 6, coreAlone);
		World.Do("wait 8");
		Assert.True(World.Open("GameWin(Clone)"));
	}
}
