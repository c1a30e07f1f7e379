/*
 * Plays level 1 and checks the player's plane, the HUD, and the item, bomb and wingman buttons.
 * Level writes a prefs file marking the tutorial done and starts from Loading. When quiet, it
 * destroys the enemy spawners and enemies, so blood, score and object counts change only through
 * what each test does. Pc follows PCManager's current fighter, Count counts active objects by
 * name, and Kill deals repeated heavy damage until the plane leaves the shoot state.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>Level 1 from Loading with the tutorial finished; quiet drops the level's enemies.</summary>
	static PCManager Level(bool quiet = true, bool android = false)
	{
		string prefs = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		// The Guide flag line skips the tutorial, which otherwise opens on level 1.
		File.WriteAllText(prefs, "int\tGuide\t1\n");
		World.Start(UIManager.UISTATE.Loading, prefs, android);
		if (quiet)
		{
			foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (mb is NpcCreate || mb is NpcCreate1 || mb is NpcPlane || mb is Npc || mb is BuildRay || mb is BoxCollision || mb is Boss)
				{
					Object.Destroy(mb.gameObject);
				}
			}
		}
		World.Do("wait 3");
		return PCManager.PCManagerScript;
	}

	static PC Pc
	{
		get { return PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC]; }
	}

	static int Count(string name)
	{
		return EngineHost.AllObjects().Count(g => g != null && g.name == name && g.activeInHierarchy);
	}

	static string Label(string path)
	{
		return UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)/" + path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void HudShowsMoneyScoreLifeAndBloodAndFollowsThem()
	{
		Level();
		Assert.Equal("1", Label("Top/Life"));
		Assert.Equal(1f, GameRun.gamerun.bloodObj.fillAmount, 2);

		UIManager.AddGold(25);
		UIManager.AddScore(40);
		UIManager.diamond = 7;
		PCManager.PCManagerScript.PCApplyDamage(100);
		World.Do("wait 0.5");

		Assert.Equal("25", Label("Top/Gold"));
		Assert.Equal("[4F2F4F]得分 ：40", Label("Top/Score"));
		Assert.Equal("7", Label("Top/Diamond"));
		Assert.True(PCManager.blood < 100);
		// The blood bar fill is blood over 100, so blood 84 gives 0.84.
		Assert.Equal(PCManager.blood / 100f, GameRun.gamerun.bloodObj.fillAmount, 2);

		UIManager.skillNum[1] = 1;
		PCManager.PCManagerScript.PCApplyDamage(100);
		World.Do("wait 0.5");
		// With a blood item in stock, damage shows the Blood_01 tip; clicking it spends the item
		// and heals 70.
		Assert.Equal("Blood_01", GameRun.gamerun.skillTipSprite.spriteName);
		int blood = PCManager.blood;
		World.Do("click SkillTip");
		Assert.Equal(blood + 70, PCManager.blood);
		Assert.Equal(0, UIManager.skillNum[1]);
	}

	[Fact]
	public void PlaneIsBornInvincibleThenShootsItsFireGroupAndFollowsTheDrag()
	{
		PCManager pcm = Level();
		Transform plane = pcm.pcObj;
		Assert.Equal(PCManager.PCSTATE.shoot, pcm.pcState);
		Assert.Equal("PCPlane", LayerMask.LayerToName(plane.gameObject.layer));
		// Layer 8 is the layer the bomb test gives its target, and the plane must not be on it.
		Assert.NotEqual(8, plane.gameObject.layer);

		PlaneCtrl ctrl = plane.GetComponent<PlaneCtrl>();
		FlowerAttribute[] on = plane.GetComponentsInChildren<FlowerAttribute>().Where(f => f.enabled).ToArray();
		Assert.Equal(ctrl.fireType[Pc.fireType].fire02, on);
		Assert.True(Count("PCBullet(Clone)") > 0);

		float x = plane.localPosition.x;
		World.Do("drag 400 100 300 100");
		Assert.True(plane.localPosition.x < x - 5f);
	}

	[Fact]
	public void TouchDragMovesThePlaneOnAndroid()
	{
		PCManager pcm = Level(android: true);
		float z = pcm.pcObj.localPosition.z;
		World.Do("drag 400 100 400 300");
		Assert.True(pcm.pcObj.localPosition.z > z + 1f);
	}

	[Fact]
	public void WeaponMenuSlowsTimeAndSetsFireTypeAndSprite()
	{
		PCManager pcm = Level();
		// The weapon buttons stay off until up opens the menu, which slows time to 0.1; choosing
		// L_1 and closing the menu sets fire type 2 and brings time back to 1.2.
		Assert.Contains("collider is off", World.Do("click L_1"));

		World.Do("click up");
		Assert.Equal(0.1f, Time.timeScale);
		World.Do("click L_1", "click down");

		Assert.Equal(2, Pc.fireType);
		Assert.Equal("A", GameRun.gamerun.fireSprite.spriteName);
		Assert.Equal(1.2f, Time.timeScale);
		Assert.True(pcm.pcObj.GetComponent<PlaneCtrl>().fireType[2].fire02[0].enabled);
	}

	[Fact]
	public void BombUsesStockThenDiamondsThenOpensBilling()
	{
		Level();
		World.Do("wait 4");
		UIManager.skillNum[0] = 1;
		GameObject target = new GameObject("Target");
		target.layer = 8;
		target.AddComponent<BoxCollider>().size = new Vector3(6f, 6f, 6f);
		Npc npc = target.AddComponent<Npc>();
		npc.maxBlood = 100;
		npc.myRender = new MeshRenderer[0];
		npc.Init();
		// The target sits 15 units ahead on layer 8 with 100 blood; the bomb is expected to kill
		// it, counting one enemy and 20 score.
		target.transform.position = PCManager.PCManagerScript.pcObj.position + new Vector3(0f, 0f, 15f);
		int score = UIManager.score;

		World.Do("click up", "click _bomb", "wait 1");
		Assert.Equal(0, UIManager.skillNum[0]);
		Assert.Equal(1, Count("Skill01(Clone)"));
		Assert.Equal(1, Count("Shield(Clone)"));
		Assert.Equal(score + 20, UIManager.score);
		Assert.Equal(1, UIManager.enemyNum[0]);

		UIManager.diamond = 5;
		// With no stock, the second bomb costs 4 diamonds (5 down to 1); with 1 diamond, the third
		// opens billing with BillingState 2.
		World.Do("wait 6", "click up", "click _bomb");
		Assert.Equal(1, UIManager.diamond);
		World.Do("wait 6", "click up", "click _bomb", "wait 1");
		Assert.True(World.Open("Billing_new2(Clone)"));
		Assert.Equal(2, UIManager.BillingState);
	}

	[Fact]
	public void WingmanComesWithStockFiresAtLevelThreeAndLeaves()
	{
		PCManager pcm = Level();
		World.Do("wait 7");
		UIManager.skillNum[3] = 1;
		int level = Pc.fireLevel;

		World.Do("click up", "click _wingman", "wait 3");
		Assert.Equal(0, UIManager.skillNum[3]);
		Assert.Equal(2, Count("Wingman01(Clone)"));
		// The wingman pair raises the fire level to 3 and sets buyFire; both leave within 14 s,
		// and the death in Kill restores the old fire level and clears buyFire.
		Assert.Equal(3, Pc.fireLevel);
		Assert.Equal(1, Pc.buyFire);

		World.Do("wait 14");
		Assert.Equal(0, Count("Wingman01(Clone)"));

		Kill(pcm);
		Assert.Equal(level, Pc.fireLevel);
		Assert.Equal(0, Pc.buyFire);
	}

	static void Kill(PCManager pcm)
	{
		// Stops after 10 hits or once the plane leaves shoot, with a 0.1-second wait after each
		// hit.
		for (int i = 0; i < 10 && pcm.pcState == PCManager.PCSTATE.shoot; i++)
		{
			pcm.PCApplyDamage(500);
			World.Do("wait 0.1");
		}
	}

	[Fact]
	public void EmptyItemAndGiftBuyOpenBillingOverPauseUnpaidGrantsNothingContinueResumes()
	{
		Level(android: true);
		foreach (string[] run in new[] { new[] { "click Skill02", "wait 1", "click Buy" }, new[] { "click Skill05", "click buy", "wait 1", "click back1" } })
		{
			// Every step but the last runs first, so the Pause and Billing overlays can be checked
			// as open. The last step then closes billing, and Continue resumes at 1.2. Across both
			// runs only one pay call is made and nothing is granted.
			World.Do(run.Take(run.Length - 1).ToArray());
			Assert.True(World.Open("Pause(Clone)") && World.Open("Billing_new2(Clone)"));
			World.Do(run.Last(), "click Continue", "wait 1");
			Assert.False(World.Open("Pause(Clone)") || World.Open("Billing_new2(Clone)"));
			Assert.Equal(1.2f, Time.timeScale);
		}
		Assert.Single(AndroidActivity.Calls, c => c.StartsWith("showPaySDK"));
		Assert.Equal(new[] { 0, 0, 0, 0 }, UIManager.skillNum);
		Assert.Equal(0, UIManager.diamond);
	}

	[Fact]
	public void ItemButtonsUseStockAndPickupsGiveGoldBloodAndFire()
	{
		PCManager pcm = Level();
		UIManager.skillNum[1] = 1;
		UIManager.skillNum[2] = 1;
		pcm.PCApplyDamage(90);
		int blood = PCManager.blood;
		int level = Pc.fireLevel;
		World.Do("click Skill02", "click Skill03");
		// Healing is capped at 100, so blood 20 gives 90 and blood 40 gives 100.
		Assert.Equal(System.Math.Min(100, blood + 70), PCManager.blood);
		Assert.Equal(3, Pc.fireLevel);
		Assert.Equal("0", Label("Items/Skill02/num"));
		Assert.Contains("collider is off", World.Do("click Skill02"));
		World.Do("wait 2");
		Assert.DoesNotContain("collider is off", World.Do("click Skill05"));
		Assert.True(World.Open("GiftTip(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		World.Do("click close");
		Assert.Equal(1.2f, Time.timeScale);
		Assert.Equal(UIManager.UISTATE.GameRun, UIManager.UIManagerScript.uiState);

		// Resetting the fire level lets the fire pickup's +1 be measured from the saved level.
		pcm.SetFire(level);
		int gold = UIManager.golds;
		foreach (int type in new[] { 6, 3 })
		{
			// Props 6 and 3 are dropped 2 units ahead of the plane, and within a second both are
			// collected for 10 gold and one fire level.
			ObjectBuffer.InstantiateObject(Planes.PropPrefab(type), pcm.pcObj.position + new Vector3(0f, 0f, 2f), Quaternion.identity);
		}
		World.Do("wait 1");
		Assert.Equal(gold + 10, UIManager.golds);
		Assert.Equal(level + 1, Pc.fireLevel);
		Assert.Equal(0, Count("Prop06(Clone)") + Count("Prop03(Clone)"));
	}

	[Fact]
	public void DamageTakesArmourAndShieldAndDeathOpensGameFail()
	{
		PCManager pcm = Level();
		// The fixed seed makes dodges repeatable. A hit costs 8 less armorAtt, but at least 1, so
		// armorAtt 5 costs 3 and armorAtt 9 costs 1; a dodge leaves blood unchanged.
		Random.seed = 3;
		int hits = 0, misses = 0;
		for (int i = 0; i < 40 && PCManager.blood > 0; i++)
		{
			int before = PCManager.blood;
			pcm.PCApplyDamage(8);
			if (PCManager.blood == before)
			{
				misses++;
			}
			else
			{
				hits++;
				Assert.Equal(before - System.Math.Max(1, 8 - Pc.armorAtt), PCManager.blood);
			}
		}
		Assert.True(misses > 0 && hits > misses);

		// Blood is capped at 100, and with the shield up a 500 hit takes none of it.
		PCManager.AddBlood(200);
		pcm.InsShield();
		World.Do("wait 0.1");
		pcm.PCApplyDamage(500);
		Assert.Equal(100, PCManager.blood);

		World.Do("wait 5");
		Kill(pcm);
		Assert.Equal(0, PCManager.life);
		World.Do("wait 4.5");
		Assert.True(World.Open("GameFail(Clone)"));
	}
}
