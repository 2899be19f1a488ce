/*
 * Unit tests that build small scenes by hand with the host's Make and Box helpers and step them
 * through PlayerLoop.Frame by way of Run and Walk. The scene, contacts, keys and requested scene
 * are all static, so the constructor clears them before each test and parallel runs are turned
 * off. Run holds the given keys for each frame it runs, and Walk teleports an object and runs one
 * frame so that contacts are worked out at the new place. Each test then reads back positions,
 * scene membership, active flags, Animator bools or PlayerLoop.sceneAsked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds only the objects that its scripts look up, as a scene would hold them, and runs frames through the player loop.
public class GameTests {
	/// <summary>
	/// fixedDeltaTime is reset too, because each frame copies it into deltaTime: 0.02 s, so 50
	/// frames make one second.
	/// </summary>
	public GameTests () {
		PlayerLoop.Clear();
		Time.fixedDeltaTime = 0.02f;
	}

	static GameObject Make (string name, float x = 0, float y = 0, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Box (GameObject g, float width = 1, float height = 1, bool trigger = false) {
		var c = g.AddComponent<Collider>();
		c.size = new Vector3(width, height, 1);
		c.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Clearing first means Run with no keys releases them all; a key held over n frames is down
	/// only in the first, since Input.Next keeps the previous frame's keys.
	/// </summary>
	static void Run (int frames, params KeyCode[] keys) {
		Input.held.Clear();
		Input.held.AddRange(keys);
		for (var i = 0; i < frames; i++) {
			PlayerLoop.Frame();
		}
	}

	// moves t to each x in turn, one frame each
	static void Walk (Transform t, params float[] xs) {
		foreach (var x in xs) {
			t.position = new Vector3(x, 1, 0);
			Run(1);
		}
	}

	static GameObject Ground () => Box(Make("Ground", 0, -0.5f, "Ground"), 100);

	// a solid body and a slightly taller sensor that reaches into the ground
	static GameObject Haydar () {
		var h = Box(Box(Make("Haydar", 0, 1, "Player"), 1, 2), 0.8f, 2.2f, true);
		h.AddComponent<Rigidbody>();
		h.AddComponent<Animator>();
		return h;
	}

	static GameObject Monster (float x) {
		var m = Box(Box(Make("Monster", x, 0.5f, "Monster"), 0.8f), 0.8f, 1.2f, true);
		m.AddComponent<Rigidbody>();
		m.AddComponent<MonsterMovement>();
		return m;
	}

	// Haydar with karakterParametreler and what it looks up, the door hidden
	static karakterParametreler Character () {
		foreach (var name in new[] { "isik", "box", "mum1", "mum2", "mum3" }) {
			Make(name);
		}
		Box(Make("kalkan", 1000, 0, "kalkan"), 3, 2, true);
		Box(Make("Kapı", 10, 1)).AddComponent<MeshRenderer>();
		var k = Haydar().AddComponent<karakterParametreler>();
		k.nextLevel = 2;
		k.kapiGorunur = false;
		return k;
	}

	[Fact]
	public void MenuStartsTheFatherScene () {
		Make("Menu").AddComponent<MenuManager>().StartGame();
		Assert.Equal("FatherScene", PlayerLoop.sceneAsked);
	}

	[Fact]
	public void IntroShowsEachTextThenFadesToBlackBeforeLevel1 () {
		var intro = Make("Intro").AddComponent<Intro>();
		var texts = new[] { intro.text1 = Make("text1"), intro.text2 = Make("text2"), intro.text3 = Make("text3"), intro.text4 = Make("text4") };
		var fade = (intro.fadePlane = Make("fadePlane")).AddComponent<MeshRenderer>().material;
		// 75 frames is 1.5 s, and the loop's increment then runs 100 frames (2 s) after each
		// check, so text i alone is active at frame 75 + 100·i, and after frame 475 all are off
		// with the fade partway.
		Run(75);
		for (var i = 0; i < 4; i++, Run(100)) {
			Assert.Equal(new[] { i }, Enumerable.Range(0, 4).Where(t => texts[t].activeSelf));
		}
		Assert.DoesNotContain(texts, t => t.activeSelf);
		Assert.InRange(fade.color.a, 0.1f, 0.9f);
		Assert.Null(PlayerLoop.sceneAsked);
		Run(50);
		Assert.True(fade.color == Color.black);
		Assert.Equal("Level1", PlayerLoop.sceneAsked);
	}

	[Fact]
	public void RainDropsFallFasterUntilTheyAreDestroyedBelowTheScreen () {
		var drop = new GameObject("drop");
		drop.AddComponent<RainDrop>();
		drop.SetActive(false);
		Make("Rain", 5).AddComponent<Rain>().rainPrefab = drop;
		Run(1);
		Assert.Equal(3, PlayerLoop.scene.Count);
		var first = PlayerLoop.scene.Last().transform;
		Assert.Equal((12f, -5f), (first.position.y, first.position.z));
		Assert.InRange(first.position.x, -15, 26);
		Run(1);
		var y = first.position.y;
		Run(1);
		// A drop made during Update first runs in the next frame, so a fall in frame three larger
		// than the fall in frame two shows it speeding up.
		Assert.True(y - first.position.y > 12 - y);
		Run(130);
		Assert.DoesNotContain(first.gameObject, PlayerLoop.scene);
	}

	[Fact]
	public void PastaBobsRightwardUntilPastSixty () {
		var pasta = Make("Pasta").AddComponent<Pasta>().transform;
		Run(30);
		var y = pasta.position.y;
		Assert.True(y > 1 && pasta.position.x > 1.7f);
		Run(30);
		Assert.True(pasta.position.y < y - 1);
		pasta.position = new Vector3(59.9f, 0, 0);
		Run(1);
		Assert.Contains(pasta.gameObject, PlayerLoop.scene);
		Run(1);
		Assert.DoesNotContain(pasta.gameObject, PlayerLoop.scene);
	}

	[Fact]
	public void HaydarWalksAtMostThreeAndJumpsOnlyFromTheGround () {
		Ground();
		var haydar = Haydar();
		haydar.AddComponent<PlayerMovement>();
		var rb = haydar.GetComponent<Rigidbody>();
		var animator = haydar.GetComponent<Animator>();
		Run(100, KeyCode.D);
		Assert.True(haydar.transform.position.x > 4 && animator.GetBool("Moving"));
		Assert.InRange(rb.velocity.x, 2.9f, 3);
		Run(1);
		Assert.False(animator.GetBool("Moving"));
		// x 60 lies past the ground's end at 50, so neither of Haydar's boxes touches anything and
		// W starts no jump.
		Walk(haydar.transform, 60);
		Run(1, KeyCode.W);
		Assert.False(animator.GetBool("Grounded") || animator.GetBool("Jumping"));
		Walk(haydar.transform, 0, 0);
		Run(1, KeyCode.W);
		Assert.True(animator.GetBool("Jumping"));
		var up = rb.velocity.y;
		Assert.True(up > 0);
		// The Rigidbody here has no gravity, so vertical speed stays at up unless a script changes
		// it; pressing W again in the air leaves it as it was.
		Run(5);
		Run(1, KeyCode.W);
		Assert.Equal(up, rb.velocity.y);
	}

	[Fact]
	public void MonstersWalkToHaydarAndJumpOnlyObstaclesBetween () {
		Ground();
		Haydar();
		var right = Monster(5).transform;
		var left = Monster(-5).transform;
		// Worked numbers: the right monster at 5 and the obstacle at 4.2 are 0.8 apart, under (0.8
		// + 1) / 2 = 0.9, so they touch; the left obstacle touches its monster too, but it lies
		// behind it, away from Haydar, and is not jumped.
		Box(Make("Obstacle", 4.2f, 0.5f, "Obstacle"));
		Box(Make("Obstacle", -5.8f, 0.5f, "Obstacle"));
		Run(10);
		Assert.True(right.position.x < 5 && right.position.y > 1);
		Assert.True(left.position.x > -5);
		Assert.Equal(0.5f, left.position.y);
	}

	[Fact]
	public void MonstersDieWithTheFireAndOnTheShieldRaisingTheBox () {
		Haydar();
		var box = Make("box").transform;
		var burnt = Monster(20);
		var fire = Box(Make("ates", 20, 0.5f, "Ates"), 0.5f, 0.5f, true);
		var shielded = Monster(-20);
		var shield = Box(Make("kalkan", -20, 0.5f, "kalkan"), 3, 2, true);
		Run(2);
		// Intersect with the scene keeps only what survives: the burnt monster, the fire and the
		// shielded monster are gone, and the shield stays.
		Assert.Equal(new[] { shield }, new[] { burnt, fire, shielded, shield }.Intersect(PlayerLoop.scene));
		Assert.Equal(100, box.position.y);
	}

	[Fact]
	public void SpawnerMakesAMonsterAtStartAndAnotherWithinSevenSeconds () {
		var prefab = Make("Monster");
		prefab.SetActive(false);
		var spawner = Make("Spawner").AddComponent<MonsterSpawner>();
		spawner.monsterPrefab = prefab;
		spawner.monsterSpawnPoint1 = Make("spawn1", -10);
		spawner.monsterSpawnPoint2 = Make("spawn2", 10);
		Run(1);
		var monster = Assert.Single(PlayerLoop.scene, g => g.name == "Monster(Clone)");
		Assert.Contains(monster.transform.position.x, new[] { -10f, 10f });
		Run(350);
		Assert.True(PlayerLoop.scene.Count(g => g.name == "Monster(Clone)") >= 2);
	}

	[Fact]
	public void CameraWaitsUntilHaydarIsSixAwayThenEasesAndZooms () {
		var haydar = Make("Haydar", 5).transform;
		var camera = Make("Main Camera");
		var kamera = camera.AddComponent<Camera>();
		var follow = camera.AddComponent<CameraFollow>();
		Run(10);
		// With Haydar 5 away the camera stays at 0; at 10 away one frame moves it 0.2, a fiftieth
		// of the gap.
		Assert.Equal(0, camera.transform.position.x);
		haydar.position = new Vector3(10, 0, 0);
		Run(1);
		Assert.Equal(0.2f, camera.transform.position.x, 3);
		Run(100);
		Assert.InRange(camera.transform.position.x, 8, 10);
		follow.sahneGecisi(0);
		Assert.Equal(15, kamera.orthographicSize, 3);
		follow.sahneGecisi(1);
		Assert.Equal(5, kamera.orthographicSize, 3);
	}

	[Fact]
	public void ButtonsMoveTheirDoors () {
		var haydar = Haydar().transform;
		Box(Make("Button0")).AddComponent<kapı>();
		Box(Make("Button1", 10)).AddComponent<kapı2>();
		var door0 = Make("Kapı0").transform;
		var door1 = Make("Kapı1").transform;
		var monster = Box(Make("Monster", 10, 0, "Monster")).transform;
		// Haydar's solid box at y 1 overlaps Button0 at y 0 (1 apart, under 1.5), and the monster
		// sits on Button1.
		Run(80);
		Assert.InRange(door0.position.y, 4, 4.06f);
		Assert.InRange(door1.position.y, 4, 4.06f);
		monster.position = new Vector3(20, 0, 0);
		Walk(haydar, -5, 0);
		Run(80);
		Assert.InRange(door0.position.y, -0.06f, 0);
		Assert.InRange(door1.position.y, -0.06f, 0);
	}

	[Fact]
	public void SpaceFiresAwayFromWhereHaydarLooksForAFifthOfASecond () {
		var haydar = Haydar();
		var animator = haydar.GetComponent<Animator>();
		var prefab = Box(Make("fire", 0, 0, "Ates"), 0.5f, 0.5f, true);
		prefab.AddComponent<Ates>();
		prefab.SetActive(false);
		haydar.AddComponent<AtesEt>().atesKopyalanacak = prefab;
		haydar.transform.LookAt(haydar.transform.position + Vector3.back);
		Box(Make("wall", 2.2f, 1));
		Run(1, KeyCode.Space);
		var fire = GameObject.Find("ates").transform;
		Assert.True(animator.GetBool("Firing"));
		Assert.Equal(-haydar.transform.forward.z, fire.forward.z, 3);
		Run(3);
		Assert.True(fire.position.x > 0.5f && PlayerLoop.scene.Contains(fire.gameObject));
		Run(8);
		Assert.False(animator.GetBool("Firing"));
		Assert.DoesNotContain(fire.gameObject, PlayerLoop.scene);
	}

	[Fact]
	public void MonstersPutOutACandleEachAndTheThirdRestartsTheGame () {
		Character();
		// Each monster placed on Haydar is gone after one frame and puts out mum3, then mum2, then
		// mum1; the third relights all three and asks for build index 0.
		var candles = new[] { "mum1", "mum2", "mum3" }.Select(GameObject.Find).ToArray();
		for (var i = 2; i >= 0; i--) {
			Assert.Null(PlayerLoop.sceneAsked);
			var monster = Box(Make("Monster", 0, 1, "Monster"));
			Run(1);
			Assert.DoesNotContain(monster, PlayerLoop.scene);
			Assert.Equal(i == 0 ? 3 : i, candles.Count(c => c.activeSelf));
			Assert.Equal(i == 0, candles[i].activeSelf);
		}
		Assert.Equal(0, PlayerLoop.sceneAsked);
	}

	[Fact]
	public void TheLanternShowsTheHiddenDoorWhoseTriggerLeadsOn () {
		// Touching the hidden door at -10 does nothing until the lantern at 20 is picked up, which
		// removes it and moves isik to x 20; after that the door shows and Level2 is asked for.
		var haydar = Character().transform;
		var door = GameObject.Find("Kapı").GetComponent<Renderer>();
		var fener = Box(Make("fener", 20, 1));
		Box(Make("GizliKapı", -10, 1, "GizliKapı"), 1, 1, true);
		Walk(haydar, 8, -10);
		Assert.False(door.enabled);
		Assert.Null(PlayerLoop.sceneAsked);
		Walk(haydar, 20);
		Assert.DoesNotContain(fener, PlayerLoop.scene);
		Assert.Equal(20, GameObject.Find("isik").transform.position.x);
		Walk(haydar, 8, -10);
		Assert.True(door.enabled);
		Assert.Equal("Level2", PlayerLoop.sceneAsked);
	}

	[Fact]
	public void TheShieldStaysOnHaydarUntilAMonsterRaisesTheBox () {
		var haydar = Character().transform;
		// Find returns the kalkan that Character made first, at x 1000, and not the pickup made
		// after it.
		var shield = GameObject.Find("kalkan").transform;
		var pickup = Box(Make("kalkan", 0.5f, 1)).transform;
		Run(1);
		Assert.Equal(100, pickup.position.y);
		Walk(haydar, 5);
		Assert.Equal(5, shield.position.x);
		// Worked numbers: the shield has followed Haydar to x 5, and the monster at 6.8 is 1.8
		// from it, under (3 + 0.8) / 2 = 1.9, but more than the at most 0.9 that would let it
		// touch Haydar's own boxes.
		Monster(6.8f);
		Run(2);
		Assert.Equal(1000, shield.position.x);
	}

	[Fact]
	public void TheFrameIsScaledToTheScreen () {
		// Screen is static and the constructor does not reset it, so these sizes stay in place for
		// later tests.
		Screen.width = 606;
		Screen.height = 681;
		var frame = Make("cerceve").AddComponent<cercebe>().transform;
		Run(1);
		Assert.Equal((2f, 3f), (frame.localScale.x, frame.localScale.y));
	}
}
