/*
 * xUnit tests that play the Example scene through Engine and check what the scripts did: enabled
 * flags, material references, positions, playing audio IDs, console output and GUI labels. Each
 * test gets a fresh scene, because xUnit makes a new instance per test and BuildScene empties
 * Engine's static state. Pickup holds the timeline all orbs share and calls back at its midpoint
 * for one orb's checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine stand-in's scene is static.
public class JobTests
{
	readonly colorswitch scene = Example.BuildScene();

	Renderer Graphics => scene.player.transform.Find("Graphics").renderer;

	/// <summary>
	/// The key is down for exactly one frame, so GetKeyDown sees it once.
	/// </summary>
	static void Press(string key)
	{
		Engine.Press(key);
		Example.Run(Example.Step);
		Engine.Release(key);
	}

	/// <summary>Touches the orb and checks its part: collider off, camera up to 30 and back, orb gone.
	/// changed runs at 2.5 s, when colorswitch makes its change.</summary>
	void Pickup(string name, Action changed)
	{
		Example.Run(Example.Step);
		GameObject orb = GameObject.Find(name);
		Transform camera = orb.transform.Find("Camera");
		// Touch calls OnCollisionEnter at once, so the checks just below see its effect without a
		// frame.
		Engine.Touch(scene.player, orb);
		Assert.False(orb.GetComponent<SphereCollider>().enabled);
		Assert.True(camera.gameObject.activeSelf);
		Example.Run(2);
		// Positions are compared exactly, which holds because the stub's tween writes its target
		// unchanged on its last frame.
		Assert.Equal(new Vector3(0, 30, 0), camera.localPosition);
		Example.Run(0.5f);
		changed();
		Example.Run(2.5f);
		Assert.Equal(new Vector3(0, 2, 0), camera.localPosition);
		Assert.Null(GameObject.Find(name));
	}

	static void AllEnabled<T>(string group, bool enabled) where T : Component
	{
		// Without this check, Assert.All over an empty list would pass with nothing checked.
		Assert.NotEmpty(Example.Parts<T>(group));
		Assert.All(Example.Parts<T>(group), part => Assert.Equal(enabled, part.enabled));
	}

	void AssertTerrains(Material one, Material two, Material three)
	{
		// Same compares references, which works because BuildScene gives every Material field its
		// own object.
		Assert.Same(one, scene.terrain.renderer.material);
		Assert.Same(two, scene.terrain2.renderer.material);
		Assert.Same(three, scene.terrain3.renderer.material);
	}

	[Fact]
	public void SceneStartHidesFlowersLeavesAndTrees()
	{
		Example.Run(Example.Step);
		AllEnabled<Renderer>("blumen", false);
		AllEnabled<BoxCollider>("blumen", false);
		AllEnabled<Renderer>("holz", false);
		AllEnabled<Collider>("holz", false);
		AllEnabled<Renderer>("laubbaum", false);
		Assert.Same(scene.towerGlass, scene.tower.renderer.material);
	}

	[Fact]
	public void PinkOrbRecoloursTheTerrain()
	{
		Pickup("pinkorb", () =>
		{
			// Graphics is off at 2.5 s and on again once the pickup ends.
			Assert.False(Graphics.enabled);
			AssertTerrains(scene.terrainMaterial1, scene.terrainMaterial2, scene.terrainMaterial3);
		});
		Assert.True(Graphics.enabled);
	}

	[Fact]
	public void PurpleOrbRemovesTheFences()
	{
		Pickup("purpleorb", () =>
		{
			AllEnabled<Renderer>("zaune", false);
			AllEnabled<BoxCollider>("zaune", false);
		});
	}

	[Fact]
	public void GreenOrbShowsTheFlowers()
	{
		Pickup("greenorb", () =>
		{
			AllEnabled<Renderer>("blumen", true);
			AllEnabled<BoxCollider>("blumen", true);
		});
	}

	[Fact]
	public void BlueOrbShowsTheLeavesOnWhiteTerrain()
	{
		Pickup("blueorb", () =>
		{
			AllEnabled<Renderer>("holz", true);
			AllEnabled<Collider>("holz", true);
			AssertTerrains(scene.white, scene.white, scene.white);
		});
	}

	[Fact]
	public void WhiteOrbShowsTheTreesAndGlassTower()
	{
		Example.Run(Example.Step);
		// The tower starts on towerGlass, so it is first switched to towerColor for the check
		// below to show a change.
		scene.tower.renderer.material = scene.towerColor;
		Pickup("whiteorb", () =>
		{
			AllEnabled<Renderer>("laubbaum", true);
			Assert.Same(scene.towerGlass, scene.tower.renderer.material);
			AssertTerrains(scene.terrainMaterial1, scene.terrainMaterial2, scene.terrainMaterial3);
		});
	}

	[Fact]
	public void YellowOrbTeleportsThePlayer()
	{
		Pickup("zelloworb", () =>
		{
			// Contains uses the struct's field equality, so all three floats must match exactly.
			Assert.Contains(scene.player.transform.position, SpawnPoints());
			Assert.Same(scene.towerColor, scene.tower.renderer.material);
		});
	}

	[Fact]
	public void AudioPlayerPlaysWalkingMusicAndLanding()
	{
		Example.Run(Example.Step);
		Assert.True(AudioController.IsPlaying("Wind"));
		Assert.True(AudioController.IsPlaying("Ambient"));
		Engine.Press("w");
		Example.Run(0.2f);
		Assert.True(AudioController.IsPlaying("ActorWalk"));
		Engine.Release("w");
		Example.Run(Example.Step);
		Assert.False(AudioController.IsPlaying("ActorWalk"));
		Assert.True(AudioController.IsPlaying("ActorWalkStop"));

		Press("j");
		Assert.True(AudioController.IsPlaying("Music"));
		Assert.False(AudioController.IsPlaying("Ambient"));
		Press("j");
		Assert.False(AudioController.IsPlaying("Music"));
		Assert.True(AudioController.IsPlaying("Ambient"));

		CharacterController controller = scene.player.GetComponent<CharacterController>();
		// While off the ground, no ActorJumpDown plays; it starts in the first frame after
		// isGrounded is true again.
		controller.isGrounded = false;
		Press("space");
		Example.Run(0.2f);
		Assert.False(AudioController.IsPlaying("ActorJumpDown"));
		controller.isGrounded = true;
		Example.Run(Example.Step);
		Assert.True(AudioController.IsPlaying("ActorJumpDown"));
	}

	[Fact]
	public void BirdCirclesAtOneRadius()
	{
		Example.Run(Example.Step);
		Assert.True(AudioController.IsPlaying("Crow"));
		Transform bird = GameObject.Find("bird").transform;
		// The circle's centre is read from the private startPoint field by reflection.
		Vector3 centre = (Vector3)typeof(FlyingBird).GetField("startPoint", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bird.GetComponent<FlyingBird>());
		Assert.InRange(centre.y, 5, 10);
		List<float> radii = new List<float>();
		Vector3 last = bird.position;
		for (int i = 0; i < 5; i++)
		{
			Example.Run(1);
			Assert.NotEqual(last, bird.position);
			last = bird.position;
			// Height must match to 3 decimal places; only x and z enter the radius below.
			Assert.Equal(centre.y, last.y, 3);
			radii.Add((float)Math.Sqrt((last.x - centre.x) * (last.x - centre.x) + (last.z - centre.z) * (last.z - centre.z)));
		}
		// The first radius, rounded, sets the size, and every later radius must equal it to 3
		// places.
		double radiusSize = Math.Round(radii[0]);
		Assert.InRange(radiusSize, 10, 29);
		Assert.All(radii, radius => Assert.Equal(radiusSize, radius, 3));
	}

	[Fact]
	public void ActorColliderPrintsOnlyForGround()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		GameObject actor = GameObject.Find("actor");
		Engine.Touch(actor, scene.player);
		// Touching the player prints nothing, while touching the ground prints exactly one line.
		Assert.Equal("", output.ToString());
		Engine.Touch(actor, GameObject.Find("ground"));
		Console.SetOut(console);
		Assert.Equal("najjs" + Environment.NewLine, output.ToString());
	}

	[Fact]
	public void SampleInfoDrawsLabelsAndOpensTheLink()
	{
		Example.Run(Example.Step);
		Assert.Equal(2, Engine.Labels.Count);
		Assert.StartsWith("iTween can spin", Engine.Labels[0]);
		Assert.StartsWith("iTween works with C#", Engine.Labels[1]);
		Assert.Null(Engine.LastURL);
		// The click takes effect in the next frame's OnGUI, through the button whose text matches.
		Engine.Click("http://itween.pixelplacement.com");
		Example.Run(Example.Step);
		Assert.Equal("http://itween.pixelplacement.com", Engine.LastURL);
	}

	List<Vector3> SpawnPoints() => new List<Vector3> { scene.spawnpoint1.transform.position, scene.spawnpoint2.transform.position, scene.spawnpoint3.transform.position };

	[Fact]
	public void SecondTouchOfAnOrbChangesNothing()
	{
		Example.Run(Example.Step);
		GameObject orb = GameObject.Find("zelloworb");
		// After the first touch the orb's SphereCollider is off, so the second Touch stops at the
		// collider check and no script is called.
		Engine.Touch(scene.player, orb);
		Vector3 away = new Vector3(100, 0, 100);
		scene.player.transform.position = away;
		scene.tower.renderer.material = scene.towerGlass;
		Engine.Touch(scene.player, orb);
		Assert.Equal(away, scene.player.transform.position);
		Assert.Same(scene.towerGlass, scene.tower.renderer.material);
	}

	[Fact]
	public void YellowHitsReachEachSpawnPointAndNoOther()
	{
		HashSet<Vector3> reached = new HashSet<Vector3>();
		for (int i = 0; i < 100; i++)
		{
			// This is called directly, with no frames, and the set comparison needs every spawn
			// point reached at least once in 100 calls and no other position.
			scene.yellowSphereHit();
			reached.Add(scene.player.transform.position);
		}
		Assert.Equal(new HashSet<Vector3>(SpawnPoints()), reached);
	}
}
