/*
 * Builds a scene of named objects in code, then plays it through Engine in frames of Step seconds,
 * pressing keys, making objects touch and clicking a button, and printing what changed. BuildScene
 * must run first, since it empties Engine's static scene and fills the colorswitch fields with the
 * objects it makes. Report reads materials, positions and enabled renderers back from the scene,
 * using Parts to walk each group's descendants.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scene that the scripts look up, then plays it frame by frame
/// and prints what the scripts change.
/// </summary>
public static class Example
{
	/// <summary>
	/// Run rounds seconds to whole frames of this length: Run(0.5f) plays 15 frames and Run(2)
	/// plays 60.
	/// </summary>
	public const float Step = 1 / 30f;

	public static void Main()
	{
		colorswitch scene = BuildScene();
		GameObject player = scene.player;
		Run(Step);
		Report(scene, "first frame");

		// Pressed keys are cleared after every frame, so GetKeyDown sees w only in the first of
		// these 15 frames, while GetKey sees it until Release.
		Engine.Press("w");
		Run(0.5f);
		Engine.Release("w");
		Run(Step);
		Engine.Press("j");
		Run(Step);
		Engine.Release("j");
		Engine.Press("j");
		Run(Step);
		Engine.Release("j");

		Console.WriteLine("jump");
		Engine.Press("space");
		// The stub has no physics, so leaving the ground is set by hand, here for 9 frames.
		player.GetComponent<CharacterController>().isGrounded = false;
		Run(0.3f);
		Engine.Release("space");
		player.GetComponent<CharacterController>().isGrounded = true;
		Run(Step);

		foreach (string name in new[] { "pinkorb", "purpleorb", "greenorb", "blueorb", "whiteorb", "zelloworb" })
		{
			GameObject orb = GameObject.Find(name);
			// Transform.Find goes by child name whatever the active flag, so it reaches the camera
			// that Orb switched off, which GameObject.Find would skip.
			Transform camera = orb.transform.Find("Camera");
			// The player's CharacterController and the orb's SphereCollider both count as
			// colliders, so both sides get OnCollisionEnter at once, before any frame.
			Engine.Touch(player, orb);
			Run(2);
			Console.WriteLine(name + " touched: camera at " + camera.localPosition);
			Run(3);
			Console.WriteLine("camera back at " + camera.localPosition + ", orb gone: " + (GameObject.Find(name) == null));
			Report(scene, "after " + name);
		}

		Transform bird = GameObject.Find("bird").transform;
		// Run(1) is the loop's step, so each position is printed before 30 more frames play.
		for (int i = 0; i < 3; i++, Run(1))
			Console.WriteLine("bird at " + bird.position);

		Console.WriteLine("the actor touches the ground:");
		Engine.Touch(GameObject.Find("actor"), GameObject.Find("ground"));

		Run(Step);
		Console.WriteLine(string.Join(Environment.NewLine, Engine.Labels));
		Console.WriteLine("click " + Engine.Buttons[0]);
		// The click is used by the next frame's OnGUI, where the button with this text returns
		// true.
		Engine.Click(Engine.Buttons[0]);
		Run(Step);
	}

	/// <summary>Plays frames of Step seconds for the given time.</summary>
	public static void Run(float seconds)
	{
		for (int frame = (int)Math.Round(seconds / Step); frame > 0; frame--) Engine.Frame(Step);
	}

	/// <summary>Makes the scene in code: engine scenes are not written, materials are blank placeholders.</summary>
	public static colorswitch BuildScene()
	{
		Engine.NewScene();
		Add("AudioController").AddComponent<AudioController>();
		colorswitch scene = Add("scripts").AddComponent<colorswitch>();
		// Each public Material field gets its own object named after the field, so materials can
		// be told apart by reference and by printed name.
		foreach (FieldInfo field in typeof(colorswitch).GetFields())
			if (field.FieldType == typeof(Material)) field.SetValue(scene, new Material(field.Name));
		scene.terrain = Add("terrain", typeof(Renderer));
		scene.terrain2 = Add("terrain2", typeof(Renderer));
		scene.terrain3 = Add("terrain3", typeof(Renderer));
		scene.tower = Add("tower", typeof(Renderer));
		scene.player = Add("First Person Controller", typeof(CharacterController), typeof(AudioPlayer));
		Add("Graphics", typeof(Renderer)).transform.parent = scene.player.transform;
		scene.spawnpoint1 = Add("spawnpoint1");
		scene.spawnpoint1.transform.position = new Vector3(10, 0, 10);
		scene.spawnpoint2 = Add("spawnpoint2");
		scene.spawnpoint2.transform.position = new Vector3(-20, 0, 5);
		scene.spawnpoint3 = Add("spawnpoint3");
		scene.spawnpoint3.transform.position = new Vector3(0, 3, -30);

		GameObject blumen = Add("blumen"), zaune = Add("zaune"), laubbaum = Add("laubbaum"), holz = Add("holz");
		// Each group gets two children with two rendered parts each, so Parts<Renderer> finds 4
		// under every group and Report prints counts such as 0/4.
		for (int i = 0; i < 2; i++)
		{
			Transform flower = Child(blumen, "blume", typeof(BoxCollider)), fence = Child(zaune, "zaun", typeof(BoxCollider));
			Transform tree = Child(laubbaum, "baum"), group3 = Child(Child(Child(holz, "baum"), "group2"), "group3");
			for (int j = 0; j < 2; j++)
			{
				Child(flower, "bluete", typeof(Renderer));
				Child(fence, "latte", typeof(Renderer));
				Child(tree, "krone", typeof(Renderer));
				Child(group3, "blatt", typeof(Collider), typeof(Renderer));
			}
		}

		Orb<blueorb>("blueorb");
		Orb<greenorb>("greenorb");
		Orb<pinkorb>("pinkorb");
		Orb<purpleorb>("purpleorb");
		Orb<whiteorb>("whiteorb");
		Orb<zelloworb>("zelloworb");

		Add("bird", typeof(FlyingBird));
		Add("actor", typeof(ActorCollider), typeof(Collider));
		Add("ground", typeof(Collider)).tag = "ground";
		Add("info", typeof(SampleInfo));
		return scene;
	}

	static void Orb<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject orb = Add(name, typeof(T), typeof(SphereCollider), typeof(Renderer));
		Transform camera = Child(orb, "Camera");
		camera.localPosition = new Vector3(0, 2, 0);
		// The camera starts hidden, so its components get no frames and GameObject.Find skips it.
		camera.gameObject.SetActive(false);
	}

	static GameObject Add(string name, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		foreach (Type type in components)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(gameObject, null);
		return gameObject;
	}

	static Transform Child(GameObject parent, string name, params Type[] components) => Child(parent.transform, name, components);

	static Transform Child(Transform parent, string name, params Type[] components)
	{
		Transform child = Add(name, components).transform;
		child.parent = parent;
		return child;
	}

	/// <summary>Prints the world's state, read from the scene.</summary>
	static void Report(colorswitch scene, string step)
	{
		Console.WriteLine(step + ": terrain " + (scene.terrain.renderer.material?.name ?? "unset") + ", tower " + scene.tower.renderer.material.name
			+ ", player at " + scene.player.transform.position + ", Graphics shown " + scene.player.transform.Find("Graphics").renderer.enabled
			+ ", flowers " + Shown("blumen") + ", fences " + Shown("zaune") + ", holz leaves " + Shown("holz") + ", laubbaum trees " + Shown("laubbaum"));
	}

	static string Shown(string group)
	{
		List<Renderer> renderers = Parts<Renderer>(group);
		return renderers.FindAll(renderer => renderer.enabled).Count + "/" + renderers.Count + " shown";
	}

	/// <summary>The components of type T under the named object, at any depth.</summary>
	public static List<T> Parts<T>(string group) where T : Component
	{
		List<T> parts = new List<T>();
		// This is a breadth-first walk: open grows while it is walked by index, so each descendant
		// is visited once. The named object's own components are not included, and the object must
		// be active or Find gives null.
		List<Transform> open = new List<Transform> { GameObject.Find(group).transform };
		for (int i = 0; i < open.Count; i++)
			foreach (Transform child in open[i])
			{
				open.Add(child);
				T part = child.GetComponent<T>();
				if (part != null) parts.Add(part);
			}
		return parts;
	}
}
