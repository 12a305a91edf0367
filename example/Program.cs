// The start. It does the host's part that Unity does for the game: builds the game's scenes from its
// own classes, runs the frames, loads the level a script asks for, and turns typed commands into
// taps, trigger hits and keys.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0)
			Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[0]);
		BuildLoaderScene();
		string line;
		// The loop ends when a script has asked to quit, when input runs out, or on a line that is
		// "quit" after trimming; every other line is run and then followed by a printout of the
		// visible texts.
		while (!Application.quitAsked && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Command(line.Trim());
			}
			catch (Exception e)
			{
				// A failing command prints only its message, such as "no active object X" or a
				// parse error, and the loop goes on with the scene as that command left it.
				Console.WriteLine(e.Message);
			}
			Print();
		}
	}

	/// <summary>Runs one typed command: frames N, OBJECT.Method [true|false], move OBJECT DZ, hold KEY, release KEY.</summary>
	public static void Command(string line)
	{
		// Words are split on single spaces, so a double space yields an empty word and then a
		// parse error.
		string[] words = line.Split(' ');
		string last = words[words.Length - 1];
		// With no space, IndexOf gives -1 and rest is the whole line.
		string rest = line.Substring(line.IndexOf(' ') + 1);
		// The keywords are tested before the dot test, so "move playerRagdoll 41.6" is a move even
		// though it contains a dot. For a move, the object name is rest up to its last space, so
		// "move UI Root 2" finds "UI Root". Only z is shifted.
		if (words[0] == "frames")
			Frames(int.Parse(last));
		else if (words[0] == "move")
			Find(rest.Substring(0, rest.LastIndexOf(' '))).transform.position += new Vector3(0, 0, float.Parse(last));
		else if (words[0] == "hold")
			Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), last));
		else if (words[0] == "release")
			Input.held.Remove((KeyCode)Enum.Parse(typeof(KeyCode), last));
		else if (line.Contains("."))
		{
			// The target runs up to the last dot, so object names may contain dots and spaces. For
			// "UI Root.OnApplicationFocus true", target is "UI Root" and call is
			// ["OnApplicationFocus", "true"].
			string target = line.Substring(0, line.LastIndexOf('.'));
			string[] call = line.Substring(target.Length + 1).Split(' ');
			// Any word after the method name must parse as a bool, or bool.Parse throws. With no
			// word, null is passed.
			Find(target).SendMessage(call[0], call.Length > 1 ? (object)bool.Parse(call[1]) : null);
		}
		else
			Console.WriteLine(Localization.Localize("help"));
	}

	/// <summary>
	/// Find throws instead of returning null, so a command naming an inactive or missing object
	/// ends in a printed message rather than a null dereference.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object " + name);
		return go;
	}

	/// <summary>Runs frames of 1/30 s; when a script asks for a level, the run scene replaces the scene.</summary>
	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quitAsked; i++)
		{
			MonoBehaviour.RunFrame(1 / 30f);
			// The request is checked after each frame, so the frames still left in the count run
			// in the new scene. Any level, whether 1 from the loader or "run2", rebuilds the same
			// run scene.
			if (Application.levelAsked != null)
			{
				Console.WriteLine("Level " + Application.levelAsked + " loaded");
				Application.levelAsked = null;
				BuildRunScene();
			}
		}
	}

	/// <summary>Prints each active object with a label or a text mesh, then the time scale.</summary>
	static void Print()
	{
		// Objects print in creation order. A label wins over a text mesh when an object has both.
		foreach (GameObject go in GameObject.scene)
		{
			UILabel label = go.GetComponent<UILabel>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (go.activeInHierarchy && (label != null || mesh != null))
				Console.WriteLine(go.name + ": " + (label != null ? label.text : mesh.text));
		}
		Console.WriteLine("time scale: " + Time.timeScale);
	}

	static void Clear()
	{
		// The list is copied because Destroy removes entries from GameObject.scene while it is
		// being walked.
		foreach (GameObject go in GameObject.scene.ToArray())
			UnityEngine.Object.Destroy(go);
	}

	public static void BuildLoaderScene()
	{
		Clear();
		new GameObject("loader").AddComponent<NextLevelLoader>();
		new GameObject("analytics").AddComponent<UnityAnalyticsIntegration>();
	}

	static GameObject Make(string name, float x, float y, float z, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are relative to the parent.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Label(string name, Transform parent = null)
	{
		GameObject go = Make(name, 0, 0, 0, parent);
		go.AddComponent<UILabel>();
		return go;
	}

	/// <summary>A runner, the player or a bot: root collider, animator and controller, and ragdoll hips.</summary>
	static GameObject Runner(string name, float z)
	{
		GameObject go = Make(name, 1, 1.5f, z);
		go.AddComponent<CapsuleCollider>();
		go.AddComponent<Animator>();
		go.AddComponent<CharacterController>();
		// The hips child carries its own collider and rigidbody and is looked up by this exact
		// name.
		GameObject hips = Make("mixamorig:Hips", 0, 1, 0, go.transform);
		hips.AddComponent<CapsuleCollider>();
		hips.AddComponent<Rigidbody>();
		return go;
	}

	public static void BuildRunScene()
	{
		Clear();
		Camera cam = Make("Main Camera", 1, 4, -5).AddComponent<Camera>();
		Transform walls = Make("Walls", 0, 0, 0).transform;
		Make("wall", -1, 0, 0, walls);
		Make("wall", 3, 0, 0, walls);
		Transform triggers = Make("triggers", 0, 0, 0).transform;
		// There are 13 obstacle triggers, spaced 15 apart from z 20 to z 200 (20 + 15 × 12).
		for (int i = 0; i < 13; i++)
			Make("obstacle", 1, 1, 20 + 15 * i, triggers).AddComponent<BoxCollider>().bounds.size = new Vector3(2, 1, 2);

		GameObject button = Label("button");
		Jumping player = Runner("playerRagdoll", 0).AddComponent<Jumping>();
		player.cam = cam;
		player.button = button;
		player.buttonText = Label("buttonText", button.transform);
		player.travelCounter = Label("travelCounter");
		player.bestText = Label("bestText");
		player.slowmotext = Label("slowmotext");
		player.winText = Label("winText");
		player.counterText = Label("counterText");
		player.GetMore = Label("GetMore");
		player.Morelevels = Label("Morelevels");

		GameObject bot = Runner("bot", 3);
		bot.AddComponent<JumpingBot>().triggers = triggers;
		GameObject info = Make("info", 0, 2.5f, 0, bot.transform);
		info.AddComponent<PlayerBotInfo>();
		Make("Countrty", 0, 0.3f, 0, info.transform).AddComponent<TextMesh>();
		Make("Nick", 0, 0, 0, info.transform).AddComponent<TextMesh>();

		GameObject root = Make("UI Root", 0, 0, 0);
		SocialNetworks social = root.AddComponent<SocialNetworks>();
		social.fbLock = Label("fbLock", root.transform);
		social.vkLock = Label("vkLock", root.transform);
		// Both social locks start hidden; showing one is what opens the social dialog.
		social.fbLock.SetActive(false);
		social.vkLock.SetActive(false);
		social.lockedButton = Make("lockedButton", 0, 0, 0, root.transform).AddComponent<UISprite>();
		social.lockedButton.gameObject.AddComponent<UIButton>();
		Make("Lock", 0, 0, 0, social.lockedButton.transform);
		social.facebookPage = "https://example.com/facebook-page";
		social.vkPage = "https://example.com/vk-page";
		GameObject nick = Make("Nick dialog", 0, 0, 0);
		nick.AddComponent<InterNickControl>().panel = Label("Nick panel", nick.transform);
		// Escape is given the UI root before the nick dialog. The tests show the social dialog
		// closing before the nick panel.
		Make("Escape", 0, 0, 0).AddComponent<EscapeControl>().screenControl = new GameObject[] { root, nick };

		GameObject billboard = Make("billboard", 1, 5, 60);
		billboard.AddComponent<BannerLoader>();
		Make("picture", 0, 0, 0, Make("builbord-picture", 0, 0, 0, billboard.transform).transform).AddComponent<TextMesh>();
		GameObject help = Make("help", 1, 3, 5);
		help.AddComponent<TextMesh>();
		help.AddComponent<HelpLocalization>().locolizationKey = "help";
		Make("Level", 0, 0, 0).AddComponent<ObjectBuilderScript>().triggers = triggers;

		// Register takes these objects out of the scene. They then serve only as sources for
		// Resources.Load and never run or print.
		Resources.Register("Fasadec", new GameObject("Fasadec"));
		GameObject stat = new GameObject("Stat");
		stat.AddComponent<TextMesh>();
		Resources.Register("Stat", stat);
	}
}
