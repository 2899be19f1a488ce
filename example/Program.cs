// The example host: it builds each scene in code, as Unity would load it, and plays it from typed keys, one line a frame.
using System;
using System.Linq;
using UnityEngine;

static class Program {
	/// <summary>
	/// An index into this array is the build index that Application.LoadLevel(int) asks for: 0 is
	/// Menu and 2 is Level1.
	/// </summary>
	static readonly string[] scenes = { "Menu", "FatherScene", "Level1" };

	static void Main (string[] args) {
		// args[0] names the first scene, and each later argument names an object that Show prints
		// every frame.
		Load(args[0]);
		string line;
		for (var frame = 1; (line = Console.ReadLine()) != null; frame++) {
			// Keys count as held only in frames whose line names them; Input.Next copies this list
			// when the frame starts, so a key repeated on consecutive lines counts as down only
			// once.
			Input.held.Clear();
			foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				// start is not a key: it calls StartGame as a menu button would, and the call is
				// skipped when no active Menu exists.
				if (word == "start") {
					GameObject.Find("Menu")?.GetComponent<MenuManager>().StartGame();
				} else {
					// Matching ignores case, so d holds D; a word that names no key throws.
					Input.held.Add(Enum.Parse<KeyCode>(word, true));
				}
			}
			PlayerLoop.Frame();
			// Printed: the frame number, the object count including inactive prefabs, then one
			// Show part per named object.
			Console.WriteLine(frame + " " + PlayerLoop.scene.Count + string.Concat(args.Skip(1).Select(Show)));
			if (PlayerLoop.sceneAsked != null) {
				var name = PlayerLoop.sceneAsked is int i ? scenes[i] : (string)PlayerLoop.sceneAsked;
				Console.WriteLine("scene " + name);
				// A requested scene is built only after the frame is printed; an unknown name,
				// such as Level2, ends the run.
				if (!scenes.Contains(name)) {
					return;
				}
				// Clearing first lets the new scripts get Awake and Start again and drops any held
				// keys.
				PlayerLoop.Clear();
				Load(name);
			}
		}
	}

	// the first active object of that name: position, scale, hidden, alpha and the animator's bools that are on
	static string Show (string name) {
		var g = GameObject.Find(name);
		if (g == null) {
			return " | " + name + " -";
		}
		var s = " | " + name + " " + g.transform.position;
		// The scales are compared as two-decimal strings, because this Vector3 defines no
		// equality; a scale that rounds to 1.00 prints nothing.
		if (g.transform.localScale.ToString() != Vector3.one.ToString()) {
			s += " scale " + g.transform.localScale;
		}
		var r = g.GetComponent<Renderer>();
		if (r != null) {
			s += (r.enabled ? "" : " hidden") + " alpha " + r.material.color.a.ToString("F2");
		}
		var a = g.GetComponent<Animator>();
		foreach (var b in new[] { "Grounded", "Moving", "Jumping", "Firing" }) {
			s += a != null && a.GetBool(b) ? " " + b : "";
		}
		return s;
	}

	static GameObject Make (string name, float x, float y, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Each call adds another collider, so boxing twice gives a solid body and a trigger; depth 1
	/// makes any boxes at z 0 overlap in z.
	/// </summary>
	static GameObject Box (GameObject g, float width, float height, bool trigger = false) {
		var c = g.AddComponent<Collider>();
		c.size = new Vector3(width, height, 1);
		c.isTrigger = trigger;
		return g;
	}

	static GameObject Prefab (GameObject g) {
		g.SetActive(false);
		return g;
	}

	static void Load (string scene) {
		if (scene == "Menu") {
			Make("Menu", 0, 0).AddComponent<MenuManager>();
		}
		if (scene == "FatherScene") {
			var intro = Make("Intro", 0, 0).AddComponent<Intro>();
			intro.text1 = Make("text1", 0, 2);
			intro.text2 = Make("text2", 0, 1);
			intro.text3 = Make("text3", 0, 0);
			intro.text4 = Make("text4", 0, -1);
			intro.fadePlane = Make("fadePlane", 0, 0);
			intro.fadePlane.AddComponent<MeshRenderer>().material.color = Color.clear;
			var drop = Prefab(Make("raindrop", 0, 0));
			drop.AddComponent<RainDrop>();
			Make("Rain", 0, 0).AddComponent<Rain>().rainPrefab = drop;
			Make("Pasta", 0, 0).AddComponent<Pasta>();
		}
		if (scene == "Level1") {
			// Worked overlap: Haydar stands at y 1 and the ground's centre is at -0.5, 1.5 apart;
			// the solid box would need less than (2 + 1) / 2 = 1.5, so it never touches, while the
			// trigger needs less than (2.2 + 1) / 2 = 1.6 and does.
			var haydar = Box(Box(Make("Haydar", 0, 1, "Player"), 1, 2), 0.8f, 2.2f, true);
			haydar.AddComponent<Rigidbody>();
			haydar.AddComponent<Animator>();
			haydar.AddComponent<PlayerMovement>();
			var fire = Prefab(Box(Make("fire", 0, 0, "Ates"), 0.5f, 0.5f, true));
			fire.AddComponent<Ates>();
			haydar.AddComponent<AtesEt>().atesKopyalanacak = fire;
			var k = haydar.AddComponent<karakterParametreler>();
			k.nextLevel = 2;
			k.kapiGorunur = false;
			var camera = Make("Main Camera", 0, 1);
			camera.AddComponent<Camera>();
			camera.AddComponent<CameraFollow>();
			Box(Make("Ground", 20, -0.5f, "Ground"), 120, 1);
			Box(Make("Obstacle", 24, 0.5f, "Obstacle"), 1, 1);
			var monster = Prefab(Box(Box(Make("Monster", 0, 0, "Monster"), 0.8f, 1), 0.8f, 1.2f, true));
			monster.AddComponent<Rigidbody>();
			monster.AddComponent<MonsterMovement>();
			var spawner = Make("MonsterSpawner", 0, 0).AddComponent<MonsterSpawner>();
			spawner.monsterPrefab = monster;
			spawner.monsterSpawnPoint1 = Make("spawn1", -12, 0.5f);
			spawner.monsterSpawnPoint2 = Make("spawn2", 30, 0.5f);
			Make("isik", 1000, 0);
			Box(Make("fener", 4, 1), 1, 1);
			// Two objects are named kalkan; GameObject.Find returns the earlier active one, which
			// is the tagged trigger at x 1000.
			Box(Make("kalkan", 1000, 1, "kalkan"), 3, 2, true);
			Box(Make("kalkan", 8, 1), 1, 1);
			Make("box", 0, -20);
			Box(Make("Kapı", 40, 1), 1, 2).AddComponent<MeshRenderer>();
			Box(Make("GizliKapı", 40, 1, "GizliKapı"), 0.5f, 2, true);
			Make("mum1", -2, 6);
			Make("mum2", -1, 6);
			Make("mum3", 0, 6);
			Make("cerceve", 0, 0).AddComponent<cercebe>();
			Box(Make("Button0", 12, 0.5f), 1, 1).AddComponent<kapı>();
			Make("Kapı0", 14, 1);
			Box(Make("Button1", 18, 0.5f), 1, 1).AddComponent<kapı2>();
			Make("Kapı1", 20, 1);
		}
	}
}
