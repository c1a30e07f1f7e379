/*
 * Tests for level effects: scrolling textures, rotating and moving props, the lightning bolt's
 * frames, enemy guns, explosions and the demo wall. Most tests start level 0 with World.Level and
 * send CreateBoss so the effect objects exist. Time advances either by World.Do waits or one frame
 * at a time with EngineHost.Step. The One helper finds a component by the name of its object.
 * Comparing a reference with null checks that the game destroyed that object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
	/// <summary>
	/// Returns the first component of type T whose object has this name. LINQ's First throws if no
	/// such component exists, so a missing object fails the test.
	/// </summary>
	static T One<T>(string name) where T : Component
	{
		return Object.FindObjectsOfType<T>().First(c => c.name == name);
	}

	[Fact]
	public void LevelEffectsMoveAndAnimateTheirObjects()
	{
		World.Level(0);
		Object.FindObjectOfType<NpcCreate>().SendMessage("CreateBoss");
		World.Do("wait 3");

		Assert.NotEqual(Vector2.zero, One<TextrueMove>("Clouds").mat.GetTextureOffset("_MainTex"));
		Assert.NotEqual(Quaternion.identity, One<Rotate>("Propeller").transform.localRotation);
		Assert.True(One<Move>("Truck").transform.localPosition.z > 1f);
		// At least one collision object must sit exactly one segment length ahead along z.
		Assert.Contains(Object.FindObjectsOfType<Collision>(), c => c.transform.localPosition.z == Levels.SegmentLength);
		Transform shadow = Object.FindObjectsOfType<MeshFilter>().First(m => m.name == "Shadow").transform;
		Assert.Null(shadow.GetComponent<MySprite>());
		Assert.Equal(4, shadow.GetComponent<MeshFilter>().mesh.uv.Length);
		Assert.Equal(3.6f, shadow.localScale.x, 3);

		lightning bolt = Object.FindObjectOfType<lightning>();
		Mesh shown = bolt.GetComponent<MeshFilter>().mesh;
		Vector2[] uv = shown.uv;
		// The bolt's first UV row is set by its frame index over six, so index 3 gives a v of 0.5.
		Assert.Equal(bolt.index / 6f, uv[0].y, 3);
		Assert.Equal(new Vector2(0.25f, 0.25f), One<SequenceMap>("Flame").material.GetTextureScale("_MainTex"));

		NpcBattery gun = Object.FindObjectsOfType<NpcBattery>()[0];
		Quaternion aim = gun.gunAxis.rotation;
		World.Do("wait 0.2");
		Assert.NotEqual(aim, gun.gunAxis.rotation);
		// The mesh shown earlier has been destroyed, and the next check shows the bolt now holds a
		// new one.
		Assert.True(shown == null);
		Assert.True(bolt.GetComponent<MeshFilter>().mesh != null);
		gun.SendMessage("ApplyDamage", 100);
		World.Do("wait 0.2");
		ExploControl explosion = Object.FindObjectOfType<ExploControl>();
		Assert.NotNull(explosion);
		GameObject flash = GameObject.Find("ExploFlash(Clone)");
		Light light = Object.FindObjectOfType<WFX_LightFlicker>().light;
		bool[] lit = new bool[8];
		Vector3 toCamera = (UIManager.UIManagerScript.gameCameraTrans.position - flash.transform.position).normalized;
		Assert.True(Vector3.Dot(flash.transform.forward, toCamera) > 0.99f);
		Assert.NotEqual(new Vector3(-1, -1, 0), flash.GetComponent<ParticleSystemRenderer>().mesh.vertices[0]);
		// Eight single frames sample the light; seeing both on and off proves that it flickers.
		for (int i = 0; i < lit.Length; i++)
		{
			EngineHost.Step();
			lit[i] = light.enabled;
		}
		Assert.Contains(true, lit);
		Assert.Contains(false, lit);
		World.Do("wait 0.5");
		// The flash is gone after half a second, and the explosion itself after another second.
		Assert.True(flash == null);
		World.Do("wait 1");
		Assert.True(explosion == null);
		Assert.Null(GameObject.Find("ExploFire(Clone)"));
	}

	[Fact]
	public void StopLightningHidesTheBoltForTheLastTwoSecondsOfItsCycle()
	{
		World.Level(0);
		Object.FindObjectOfType<NpcCreate>().SendMessage("CreateBoss");
		World.Do("wait 0.5");
		StopLightning stop = Object.FindObjectOfType<StopLightning>();
		// Steps frames until the renderer's enabled state matches shown and returns the game time
		// that took. It never returns if that state never changes.
		System.Func<bool, float> until = delegate(bool shown)
		{
			float start = Time.time;
			while (stop.thisRender.enabled != shown)
			{
				EngineHost.Step();
			}
			return Time.time - start;
		};

		// The first call moves to the start of a hidden phase; the next two then measure one full
		// hidden phase and one full shown phase, within a frame's tolerance.
		until(false);
		float hidden = until(true);
		float visible = until(false);

		Assert.InRange(hidden, 1.95f, 2.05f);
		Assert.InRange(visible, stop.stopTime - 2.05f, stop.stopTime - 1.95f);
	}

	[Fact]
	public void PressOnTheDemoWallSpawnsTheEffectAtTheHitFacingTheSurface()
	{
		World.Start();
		// A drag that starts and ends at the same point acts as a single press on the wall.
		World.Do("load WarFX", "drag 400 300 400 300");

		Transform fx = GameObject.Find("Explosion(Clone)").transform;
		// The effect is placed on the wall's face at z -0.5 and points back along -z.
		Assert.Equal(-0.5f, fx.position.z, 3);
		Assert.True(fx.position.y > 0f);
		Assert.True(fx.forward == Vector3.back);
	}
}
