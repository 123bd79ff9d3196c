// The host's part for Ride01, in Unity's place: it builds the scene Ride01 as its scripts imply, runs the player loop,
// and turns the lines typed on standard input into the player's button presses and the physics' contacts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Ride01
{
	/// <summary>
	/// Canvases made by Build; Show lists the enabled ones in this order.
	/// </summary>
	static string[] screens = { "MainCanvas", "UiCanv", "LostCanvas", "CrashCanvas", "PauseCanvas" };
	/// <summary>
	/// Parallel arrays: index i names player i's body object, its player object, the body's tag and
	/// the player's tag. For example, index 1 gives bici, mainBici, bike and theBike.
	/// </summary>
	static string[] vehicles = { "macchina", "bici", "moto", "uomo" };
	static string[] players = { "mainMacchina", "mainBici", "mainMoto", "mainUomo" };
	static string[] tags = { "car", "bike", "motorbike", "man" };
	static string[] playerTags = { "theCar", "theBike", "theMotorbike", "theMan" };

	/// <summary>
	/// Every object made here gets a BoxCollider2D. PlayerLoop.Frame reads the Collider2D on both
	/// sides of a contact, so touch and part lines must name objects built through this method.
	/// </summary>
	static GameObject Add(string name, string tag)
	{
		GameObject thing = new GameObject(name);
		thing.tag = tag;
		thing.AddComponent<BoxCollider2D>();
		return thing;
	}

	/// <summary>
	/// GameObject.Find returns the first live object with that name, so this is only valid once
	/// Build has made the canvas.
	/// </summary>
	static Canvas Screen(string name)
	{
		return GameObject.Find(name).GetComponent<Canvas>();
	}

	// the scene as the scripts join it, its objects named as GameVariables names its fields
	static void Build()
	{
		GameObject manager = new GameObject("GameManager");
		GameVariables game = manager.AddComponent<GameVariables>();
		mainCharatcherSpeed speed = manager.AddComponent<mainCharatcherSpeed>();
		manager.AddComponent<scoreDisplay>().scoreText = new GameObject("ScoreText").AddComponent<Text>();
		foreach (string name in screens)
		{
			// The canvases must exist before the lines below, because each of them looks its
			// canvas up by name.
			new GameObject(name).AddComponent<Canvas>();
		}
		pause pauseMenu = manager.AddComponent<pause>();
		pauseMenu.userInterface = Screen("UiCanv");
		pauseMenu.pauseInterface = Screen("PauseCanvas");
		pauseMenu.scoreManager = manager;
		crashCanv crash = manager.AddComponent<crashCanv>();
		crash.crash = Screen("CrashCanvas");
		crash.lost = Screen("LostCanvas");
		crash.lostTitle = new GameObject("LostTitle").AddComponent<Text>();
		crash.scoreManager = manager;
		new GameObject("SpeedUpButton").AddComponent<speedUp>().GameManager = manager;

		GameObject view = new GameObject("Main Camera");
		view.tag = "MainCamera";
		// z is -10, so WorldToViewportPoint reports an object at z 0 at depth 10.
		view.transform.position = new Vector3(0, 0, -10);
		game.myCamera = view.AddComponent<Camera>();
		SmoothCamera2D smooth = view.AddComponent<SmoothCamera2D>();
		smooth.myCamera = game.myCamera;

		for (int i = 0; i < 4; i++)
		{
			GameObject player = Add(players[i], playerTags[i]);
			// Player i starts at (6i, 3i, 0), and its body shares the same spot. For example, i =
			// 2 places mainMoto and moto at (12, 6, 0).
			player.transform.position = new Vector3(6 * i, 3 * i, 0);
			player.AddComponent<Animator>();
			player.AddComponent<yDirectionCamera>().myCamera = game.myCamera;
			GameObject body = Add(vehicles[i], tags[i]);
			body.transform.position = player.transform.position;
			collision crashing = body.AddComponent<collision>();
			crashing.uiCanv = Screen("UiCanv");
			crashing.crashCanv = Screen("CrashCanvas");
			crashing.GameManager = manager;
			GameObject zone = Add("AutoStop" + vehicles[i], "Untagged");
			// Only the three vehicles get a carSpeed; the zone for uomo keeps just its collider.
			if (i < 3)
			{
				carSpeed traffic = zone.AddComponent<carSpeed>();
				traffic.car = player;
				traffic.thisTag = tags[i];
			}
		}
		for (int i = 1; i <= 6; i++)
		{
			// Makes stop01 through stop06.
			Add("stop0" + i, "Untagged").AddComponent<stop>().scoreManager = manager;
		}
		Add("walkStart", "Untagged").AddComponent<manScoreUp>().scoreManager = manager;
		Add("walkEnd", "Untagged").AddComponent<manScoreUp>().scoreManager = manager;

		// Runs last so that every named object already exists. Each public field of GameVariables
		// whose name matches a live object receives that object, or the object's Canvas when the
		// field's type is Canvas. Fields with no matching object keep their value.
		foreach (FieldInfo field in typeof(GameVariables).GetFields())
		{
			GameObject thing = GameObject.Find(field.Name);
			if (thing != null)
			{
				field.SetValue(game, field.FieldType == typeof(Canvas) ? thing.GetComponent<Canvas>() : thing);
			}
		}
		// The camera and the speed script start on the car.
		smooth.target = game.macchina.transform;
		smooth.mainTarget = game.mainMacchina;
		speed.anim = game.mainMacchina.GetComponent<Animator>();
	}

	/// <summary>
	/// Registers Build so that LoadScene, which first clears every live object and contact, can
	/// rebuild the scene. The first frame then sends Start to every enabled script before any
	/// Update.
	/// </summary>
	public static void Load()
	{
		SceneManager.scenes["Ride01"] = Build;
		SceneManager.LoadScene("Ride01");
		PlayerLoop.Frame();
	}

	static GameObject Named(string name)
	{
		GameObject thing = GameObject.Find(name);
		if (thing == null)
		{
			// A bad name in a touch or part line surfaces in Main as "error: nothing is named …".
			throw new ArgumentException("nothing is named " + name);
		}
		return thing;
	}

	// one of the player's actions, then the frames it takes
	public static void Play(string line)
	{
		// Words are split on single spaces. A "release" with no second word, or a "wait" without a
		// valid number, throws, and Main reports the error.
		string[] words = line.Trim().Split(' ');
		GameObject manager = GameObject.Find("GameManager");
		GameVariables game = manager.GetComponent<GameVariables>();
		mainCharatcherSpeed speed = manager.GetComponent<mainCharatcherSpeed>();
		pause pauseMenu = manager.GetComponent<pause>();
		// Every line runs exactly one frame after its action, except "wait n", which runs n
		// frames. A wait of zero or less runs none.
		int frames = 1;
		switch (words[0])
		{
			case "car":
			case "bike":
			case "motorbike":
			case "man":
				game.SelectPlayer(words[0]);
				break;
			case "up":
				// "up" goes through the button's pointer handler, while "down" calls the speed
				// script directly.
				Named("SpeedUpButton").GetComponent<speedUp>().OnPointerDown(new PointerEventData());
				break;
			case "down":
				speed.SpeedDown();
				break;
			// A "release" followed by anything other than up or down falls through to the
			// unknown-line error.
			case "release" when words[1] == "up":
				speed.StopSpeedUp();
				break;
			case "release" when words[1] == "down":
				speed.StopSpeedDown();
				break;
			case "pause":
				pauseMenu.PauseGame();
				break;
			case "resume":
				pauseMenu.ResumeGame();
				break;
			case "restart":
				pauseMenu.RestartGame();
				break;
			case "exit":
				pauseMenu.ExitGame();
				break;
			case "ok":
				manager.GetComponent<crashCanv>().ExitCrashCanv();
				break;
			case "touch":
				// The next frame sends OnTriggerEnter2D to the scripts on both objects, and later
				// frames send OnTriggerStay2D. After a part, the next frame sends OnTriggerExit2D
				// and drops the contact.
				PlayerLoop.Touch(Named(words[1]), Named(words[2]));
				break;
			case "part":
				PlayerLoop.Part(Named(words[1]), Named(words[2]));
				break;
			case "left":
				// Facing left is a 180-degree turn about y; "right" resets it.
				game.main.transform.eulerAngles = new Vector3(0, 180, 0);
				break;
			case "right":
				game.main.transform.eulerAngles = Vector3.zero;
				break;
			case "north":
			case "south":
			case "straight":
				// "straight" clears both flags; north or south sets exactly one.
				game.main.GetComponent<yDirectionCamera>().isFacingNord = words[0] == "north";
				game.main.GetComponent<yDirectionCamera>().isFacingSud = words[0] == "south";
				break;
			case "wait":
				frames = int.Parse(words[1]);
				break;
			default:
				throw new ArgumentException("unknown line: " + line);
		}
		for (int i = 0; i < frames; i++)
		{
			PlayerLoop.Frame();
		}
	}

	/// <summary>
	/// Prints at most two decimals in the invariant culture: 1 gives "1", 1.1 gives "1.1", and
	/// 0.333 gives "0.33".
	/// </summary>
	static string Number(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	// one line of what shows
	public static string Show()
	{
		GameObject manager = GameObject.Find("GameManager");
		string shown = string.Join(" ", screens.Where(name => Screen(name).enabled));
		shown += " | time " + Number(Time.timeScale) + " | " + manager.GetComponent<scoreDisplay>().scoreText.text;
		for (int i = 0; i < 4; i++)
		{
			shown += " | " + tags[i] + " " + Number(GameObject.Find(players[i]).GetComponent<Animator>().speed);
		}
		Vector3 view = Camera.main.transform.position;
		shown += " | camera " + Number(view.x) + " " + Number(view.y);
		if (Screen("LostCanvas").enabled)
		{
			// Newlines are escaped so the whole state stays on one output line.
			shown += " | " + manager.GetComponent<crashCanv>().lostTitle.text.Replace("\n", "\\n");
		}
		return shown;
	}

	/// <summary>
	/// Prints the opening state, then one Show line per input line. The loop ends at end of input,
	/// or once Application.Quit has set hasQuit.
	/// </summary>
	static void Main()
	{
		Load();
		Console.WriteLine(Show());
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Play(line);
				Console.WriteLine(Show());
			}
			catch (Exception e)
			{
				// GetBaseException unwraps the TargetInvocationException raised by the reflective
				// Send, so the script's own message is printed. The state is left as the failed
				// line left it.
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
		}
	}
}
