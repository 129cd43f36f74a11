// The game's start, doing Unity's part: it builds each scene's objects in code as the scene would
// hold them (build index 1 the menu, 2 the game, 3 the particle demo), wires the buttons as the
// inspector would, runs frames and turns the commands it reads into input. The README lists them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public static class Program
{
	/// <summary>What "click NAME", "press NAME" and "release NAME" call in the loaded scene.</summary>
	static Dictionary<string, Action> on = new Dictionary<string, Action> ();

	public static void Main (string[] args)
	{
		// With no argument the game starts on the menu, build index 1; a non-numeric argument
		// makes int.Parse throw here, outside the per-command catch in Run.
		Run (args.Length > 0 ? int.Parse (args [0]) : 1, Console.In);
	}

	public static void Run (int level, TextReader input)
	{
		// Commands like "wait 1.5" and the floats printed by Show and the scripts then always use
		// a dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Must be set before Engine.Start, since Engine.Load calls buildScene for the first scene
		// and again for every level the scripts load later.
		Engine.buildScene = Build;
		Engine.Start (level);
		string line;
		// Quit is checked before each read, so once a command makes the game call
		// Application.Quit, the remaining input lines are never read.
		while (!Application.quit && (line = input.ReadLine ()) != null) {
			try {
				// RemoveEmptyEntries treats runs of spaces as one separator and turns a blank line
				// into an empty array.
				Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				// A command with a missing word or a bad number throws, and the loop goes on with
				// the next line. GetBaseException matters because MonoBehaviour.Call invokes
				// scripts through reflection, which wraps their exceptions in
				// TargetInvocationException.
				Console.WriteLine ("error: " + e.GetBaseException ().Message);
			}
		}
	}

	static void Command (string[] w)
	{
		// A blank line runs no frame.
		if (w.Length == 0)
			return;
		switch (w [0]) {
		case "show":
			Show ();
			return;
		case "wait":
			// Runs 0.1 s frames: "wait 1.5" runs 15 and "wait 0.05" runs one. The 0.001 margin
			// keeps rounding from repeated subtraction from adding a frame. "wait" returns without
			// the frame at the end of Command.
			for (float t = float.Parse (w [1]); t > 0.001f; t -= 0.1f)
				Engine.Frame (0.1f);
			return;
		case "click":
		case "press":
		case "release":
			// Find skips inactive objects, so a button on a hidden panel can't be clicked. With
			// duplicate names, such as "home" in three panels, it returns the first active one in
			// creation order.
			GameObject o = GameObject.Find (w [1]);
			Button button = o ? o.GetComponent<Button> () : null;
			Action act;
			// The action key is only verb and name, so buttons sharing a name share one action.
			// "click Up" fails because Held registers no click, "click Level21" fails because Btn
			// got no action for it, and a locked level button fails on interactable.
			if (!button || !button.interactable || !on.TryGetValue (w [0] + " " + w [1], out act)) {
				Console.WriteLine ("can't " + w [0] + " " + w [1]);
				return;
			}
			act ();
			// Break, not return: the frame at the end runs Update, the timers and any level the
			// action asked to load.
			break;
		case "key":
			// The key is down for this frame, which then clears Input. It is up for the frame at
			// the end, so one key command spans two frames.
			Input.keyDown = Enum.Parse<KeyCode> (w [1]);
			Engine.Frame (0.1f);
			Input.keyUp = Enum.Parse<KeyCode> (w [1]);
			break;
		case "drag":
			// Mouse down at the first point for one frame, then mouse up at the second point in
			// the final frame.
			Input.mousePosition = new Vector3 (float.Parse (w [1]), float.Parse (w [2]), 0);
			Input.mouseDown = true;
			Engine.Frame (0.1f);
			Input.mousePosition = new Vector3 (float.Parse (w [3]), float.Parse (w [4]), 0);
			Input.mouseUp = true;
			break;
		case "touch":
			// One touch with that phase, for the final frame only.
			Input.touches = new [] { new Touch { phase = Enum.Parse<TouchPhase> (w [1]) } };
			break;
		case "enter":
			GameObject trigger = GameObject.Find (w [1]), other = GameObject.Find (w [2]);
			// Only the second object needs a Collider; it is what OnTriggerEnter receives.
			if (!trigger || !other || !other.GetComponent<Collider> ()) {
				Console.WriteLine ("can't enter " + w [1] + " " + w [2]);
				return;
			}
			// SendMessage reaches every script on the trigger object, and scripts without
			// OnTriggerEnter are skipped.
			trigger.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
			break;
		case "watch":
			RewardBasedVideoAd.Instance.Watch ();
			// Both stubs return at once when their network shows no video, so one command finishes
			// whichever video a button started.
			Advertisement.Watch ();
			break;
		default:
			Console.WriteLine ("unknown command " + w [0]);
			return;
		}
		// Each command that gets here is followed by exactly one 0.1 s frame.
		Engine.Frame (0.1f);
	}

	/// <summary>What a player would see: the active objects as a tree, then time, sound and saves.</summary>
	static void Show ()
	{
		Console.WriteLine ("level " + Application.loadedLevel);
		// Printing starts only from root objects and recurses into children, so each object is
		// printed once, in creation order.
		foreach (GameObject o in Engine.objects)
			if (o.transform.parent == null)
				Show (o.transform, "");
		Console.WriteLine ("timeScale " + Time.timeScale + " volume " + AudioListener.volume);
		foreach (KeyValuePair<string, int> p in PlayerPrefs.values)
			Console.WriteLine (p.Key + " = " + p.Value);
	}

	static void Show (Transform t, string indent)
	{
		// An inactive object hides its whole subtree, matching what Find and the frame loop skip.
		if (!t.gameObject.activeInHierarchy)
			return;
		string s = indent + t.gameObject.name;
		Text text = t.GetComponent<Text> ();
		if (text && text.enabled)
			s += " \"" + text.text + "\" (" + text.color.r + ", " + text.color.g + ", " + text.color.b + ", " + text.color.a + ")";
		if (t.GetComponent<Button> () && !t.GetComponent<Button> ().interactable)
			s += " not interactable";
		Vector3 e = t.eulerAngles;
		// Only a nonzero rotation is printed, to one decimal, e.g. the crane handle as "rotation
		// (0, 0, 140)".
		if (e.x != 0 || e.y != 0 || e.z != 0)
			s += string.Format (" rotation ({0:0.#}, {1:0.#}, {2:0.#})", e.x, e.y, e.z);
		if (t.GetComponent<Rigidbody> () && t.GetComponent<Rigidbody> ().isKinematic)
			s += " kinematic";
		if (t.GetComponent<Animator> () && t.GetComponent<Animator> ().enabled)
			s += " animator on";
		Console.WriteLine (s);
		for (int i = 0; i < t.childCount; i++)
			Show (t.GetChild (i), indent + "  ");
	}

	static void Build (int level)
	{
		// Actions bound to the previous scene's buttons are dropped, because Build runs on every
		// load, including LoadLevel from a script.
		on.Clear ();
		// Any other build index leaves the scene empty.
		if (level == 1)
			Menu ();
		else if (level == 2)
			Game ();
		else if (level == 3)
			Demo ();
	}

	static GameObject Obj (string name, GameObject parent, bool active = true, string tag = "Untagged")
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		// Inactive objects still sit in Engine.objects, but Find, GameObject.Find and frames skip
		// them until SetActive(true).
		o.SetActive (active);
		if (parent)
			o.transform.parent = parent.transform;
		return o;
	}

	static GameObject Btn (string name, GameObject parent, Action click)
	{
		GameObject o = Obj (name, parent);
		o.AddComponent<Button> ();
		// With a null action the button exists but no "click" reaches it.
		if (click != null)
			on ["click " + name] = click;
		return o;
	}

	/// <summary>A button held down: pointer down and pointer up.</summary>
	static GameObject Held (string name, GameObject parent, Action down, Action up)
	{
		// A held button is driven by press and release only, with no click entry.
		on ["press " + name] = down;
		on ["release " + name] = up;
		return Btn (name, parent, null);
	}

	static Text Label (string name, GameObject parent, string text)
	{
		Text t = Obj (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static AudioClip Clip (string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	static void Menu ()
	{
		mainmenu m = Obj ("MainMenu", null).AddComponent<mainmenu> ();
		m.au = m.gameObject.AddComponent<AudioSource> ();
		m.btnclick = Clip ("click", 0.2f);
		GameObject canvas = Obj ("Canvas", null);
		// The Btn calls below rely on this order: 0 Main, 1 Levels, 2 Quit, 3 Levels2. Only Main
		// starts active.
		m.main_ = new [] { Obj ("Main", canvas), Obj ("Levels", canvas, false), Obj ("Quit", canvas, false), Obj ("Levels2", canvas, false) };
		Btn ("play", m.main_ [0], m.play);
		Btn ("quit", m.main_ [0], m.quitpanel);
		Btn ("rate", m.main_ [0], m.rate);
		Btn ("moreGames", m.main_ [0], m.moreGames);
		Btn ("help_", m.main_ [0], m.help_);
		Btn ("back", m.main_ [1], m.back);
		Btn ("next_", m.main_ [1], m.next_);
		Btn ("yes", m.main_ [2], m.yes);
		Btn ("No", m.main_ [2], m.No);
		// This second "back" maps to the same "click back" key as the one on Levels, bound to the
		// same method.
		Btn ("back", m.main_ [3], m.back);
		Btn ("previous_", m.main_ [3], m.previous_);
		m.levels = Obj ("LevelButtons", m.main_ [1]);
		// The 21st child is there for the loop in mainmenu.Start once level 20 is won; it loads nothing.
		for (int i = 1; i <= 21; i++) {
			// The copy gives each lambda its own number. Capturing the shared loop variable would
			// give every button 22.
			int n = i;
			GameObject b = Btn ("Level" + n, m.levels, n > 20 ? null : (Action)(() => {
				// Level1 passes 70, which the game scene's timer shows as "01:10"; Level20 passes
				// 260.
				m.levelTime (60 + 10 * n);
				m.lvlSelection (n);
			}));
			// Each button starts locked with its number label hidden.
			b.GetComponent<Button> ().interactable = false;
			Label ("Label", b, n.ToString ()).enabled = false;
		}
		m.help = Obj ("Help", canvas, false);
		Btn ("NOhelp_", m.help, m.NOhelp_);
		m.loading = Obj ("Loading", canvas, false);
	}

	static void Game ()
	{
		// Tests find this object by its tag "script".
		gamecontroller g = Obj ("GameController", null, true, "script").AddComponent<gamecontroller> ();
		g.au = g.gameObject.AddComponent<AudioSource> ();
		g.machineSound = Clip ("machine", 1);
		g.btnclick = Clip ("click", 0.2f);
		GameObject canvas = Obj ("Canvas", null);
		g.crntTime = Label ("Time", canvas, "");
		GameObject hud = Obj ("HUD", canvas), craneui = Obj ("CraneUI", canvas, false);
		g.steeringbtn = Btn ("Steering", hud, g.steering_);
		g.arrowsbtn = Btn ("Arrows", hud, g.arrows_);
		Btn ("pause", hud, g.pause);
		// Order Up, Down, Left, Right; each is driven by "press" and "release".
		g.craneControl_btns = new [] { Held ("Up", craneui, g.up, g.up_no), Held ("Down", craneui, g.down, g.down_no),
			Held ("Left", craneui, g.left, g.left_no), Held ("Right", craneui, g.right, g.right_no) };
		g.parkimg = Obj ("Park", canvas, false);
		// Order 0 Win, 1 Fail, 2 Pause. The loop gives each panel home and restart, all under the
		// same two keys.
		g.main_menu = new [] { Obj ("Win", canvas, false), Obj ("Fail", canvas, false), Obj ("Pause", canvas, false) };
		foreach (GameObject panel in g.main_menu) {
			Btn ("home", panel, g.home);
			Btn ("restart", panel, g.restart);
		}
		Btn ("next", g.main_menu [0], g.next);
		g.watchvideoBtn = Btn ("watchvideo", g.main_menu [1], g.rewardedVideo);
		Btn ("watchvideo2", g.main_menu [1], g.rewardedVideo2);
		Btn ("resume", g.main_menu [2], g.resume);
		GameObject levels = Obj ("Levels", null);
		g.levels = new GameObject [20];
		for (int i = 0; i < 20; i++)
			g.levels [i] = Obj ("Level" + (i + 1), levels, false);

		// The crane ("carne", as the scripts look it up): child 0 is the arm shown in crane mode.
		GameObject crane = Obj ("Crane", null, true, "carne");
		crane.AddComponent<Rigidbody> ();
		collisionManager cm = crane.AddComponent<collisionManager> ();
		cm.craneui = craneui;
		cm.rcchud = hud;
		Obj ("CraneArm", crane, false);
		g.cranehandle = Obj ("Handle", crane, true, "handle");
		// Set through eulerAngles, so every later turn is wrapped into 0 to 360 degrees.
		g.cranehandle.transform.eulerAngles = new Vector3 (0, 0, 140);
		// Present but disabled; tests read enabled to follow the crane's state.
		g.cranehandle.AddComponent<Animator> ().enabled = false;
		bocomeChild hook = Obj ("Hook", g.cranehandle).AddComponent<bocomeChild> ();
		hook.hook = hook.gameObject;
		hook.au = hook.gameObject.AddComponent<AudioSource> ();
		hook.attached = Clip ("attached", 1);

		// The truck: its 13 children are the cargo it shows for each level.
		hook.truck = Obj ("Truck", null, false, "loadTruck");
		hook.truck.AddComponent<Rigidbody> ().isKinematic = true;
		hook.truck.AddComponent<RCC_CarControllerV3> ();
		// Camera0 starts active and Camera1 hidden.
		hook.truck.AddComponent<objectPick> ().activcams = new [] { Obj ("Camera0", null), Obj ("Camera1", null, false) };
		hook.truck.AddComponent<winner> ();
		for (int i = 0; i < 13; i++)
			Obj ("Load" + i, hook.truck, false);
		// Cargo and the three zones carry Colliders, so they can be the second word of "enter".
		GameObject cargo = Obj ("Cargo", null, true, "items");
		cargo.AddComponent<Rigidbody> ();
		cargo.AddComponent<Collider> ();
		Obj ("PickZone", null, true, "pick").AddComponent<Collider> ();
		Obj ("LoadZone", null, true, "load").AddComponent<Collider> ();
		Obj ("WinZone", null, true, "win").AddComponent<Collider> ();
	}

	/// <summary>Blank prefabs, kept out of the scene.</summary>
	static GameObject[] Prefabs (params string[] names)
	{
		return Array.ConvertAll (names, n => {
			GameObject p = new GameObject (n);
			// The GameObject constructor always registers the object in the scene, so it is
			// removed again, keeping prefabs out of Find and frames. Instantiate still copies name
			// and tag.
			Engine.objects.Remove (p);
			return p;
		});
	}

	static void Demo ()
	{
		GE_Elementals_Demo d = Obj ("Demo", null).AddComponent<GE_Elementals_Demo> ();
		d.m_PrefabListFire = Prefabs ("Fireball", "Flames", "Firestorm");
		d.m_ColorFire = new Color (1, 0.4f, 0, 1);
		d.m_PrefabListWater = Prefabs ("Bubbles", "Wave");
		d.m_ColorWater = new Color (0, 0.5f, 1, 1);
		d.m_PrefabListWind = Prefabs ("Tornado", "Gust", "Breeze");
		d.m_ColorWind = new Color (0.7f, 1, 0.7f, 1);
		d.m_PrefabListEarth = Prefabs ("Rockfall", "Quake");
		d.m_ColorEarth = new Color (0.6f, 0.4f, 0.2f, 1);
		d.m_PrefabListThunder = Prefabs ("Lightning", "Storm");
		d.m_ColorThunder = new Color (1, 1, 0, 1);
		d.m_PrefabListIce = Prefabs ("Frost", "Icicles", "Blizzard");
		d.m_ColorIce = new Color (0.6f, 0.9f, 1, 1);
		d.m_PrefabListLight = Prefabs ("Halo", "Beam");
		d.m_ColorLight = new Color (1, 1, 0.8f, 1);
		d.m_PrefabListDarkness = Prefabs ("Shadow", "Void");
		d.m_ColorDarkness = new Color (0.4f, 0, 0.6f, 1);
		GameObject canvas = Obj ("Canvas", null);
		// Both labels start empty and white.
		Label ("Text Category_Name", canvas, "");
		Label ("Text Particle_Name", canvas, "");
	}
}
