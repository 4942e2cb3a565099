// The example: the Unity player's part for these scripts, and no more. It builds each scene's
// objects in code with the fields the Inspector would set, and plays them from typed commands.
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? string.Join (" ", args) : "mainMenuScene");
		string line;
		while ((line = Console.ReadLine ()) != null) Run (line);
	}

	/// <summary>
	/// Registers every scene, makes the sound object that is kept over loads, and loads the
	/// first scene at 1024x768.
	/// </summary>
	public static void Start (string scene)
	{
		Engine.Reset ();
		Screen.width = 1024;
		Screen.height = 768;
		Engine.scenes ["mainMenuScene"] = () => {
			Add<MainMenuController_Script> (new GameObject ("MainMenuController"));
			Add<CallAirpush> (new GameObject ("CallAirpush"));
		};
		Engine.scenes ["carGarageScene"] = Garage;
		Engine.scenes ["levelScene"] = () => Add<LevelController_Script> (new GameObject ("LevelController"));
		Engine.scenes ["loadingScene"] = () => Add<LoadingScript> (new GameObject ("Loading"));
		for (int i = 1; i <= 4; i++)
			Engine.scenes ["gamePlayScene " + i] = () => Add<PauseController_Script> (new GameObject ("PauseController"));
		Engine.scenes ["moreGamesScene"] = () => Add<MoreGamesController_Script> (new GameObject ("MoreGamesController"));
		// Its scripts are not in this project.
		Engine.scenes ["settingsSoundMenu"] = () => { };

		GameObject sound = new GameObject ("StartUpSoundController");
		StartUpSoundController_Script sounds = sound.AddComponent<StartUpSoundController_Script> ();
		sounds.buttonSoundSource = sound.AddComponent<AudioSource> ();
		sounds.buttonSoundSource.clip = new AudioClip { name = "buttonSound" };
		sounds.bgMusicSource = sound.AddComponent<AudioSource> ();
		sounds.menuBGMusic = new AudioClip { name = "menuBGMusic" };
		Application.LoadLevel (scene);
		Frames ();
	}

	static void Garage ()
	{
		GarageController_Script garage = Add<GarageController_Script> (new GameObject ("GarageController"));
		garage.grageCarsArray = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			GameObject car = new GameObject ("car" + (i + 1));
			car.AddComponent<Rigidbody> ();
			GarageCar_Script engine = car.AddComponent<GarageCar_Script> ();
			engine.FrontLeftWheel = car.AddComponent<WheelCollider> ();
			engine.FrontRightWheel = car.AddComponent<WheelCollider> ();
			engine.GearRatio = new float[] { 3f, 2.5f, 2f, 1.5f, 1f };
			car.SetActive (false);
			garage.grageCarsArray [i] = car;
		}
		garage.targetArray = new GameObject[] { new GameObject ("target1"), new GameObject ("target2") };
		garage.targetArray [0].AddComponent<Collider> ();
		garage.targetArray [0].AddComponent<GarageTarget1Controller_Script> ();
		garage.targetArray [1].AddComponent<Collider> ();
		garage.targetArray [1].AddComponent<GarageTarget2Controller_Script1> ();
	}

	// Adds the script with a blank placeholder, named after its field, in each GUIStyle and Texture field.
	static T Add<T> (GameObject o) where T : MonoBehaviour, new()
	{
		T script = o.AddComponent<T> ();
		foreach (FieldInfo f in typeof(T).GetFields ()) {
			if (f.FieldType == typeof(GUIStyle)) f.SetValue (script, new GUIStyle { name = f.Name });
			if (f.FieldType == typeof(Texture)) f.SetValue (script, new Texture { name = f.Name });
		}
		return script;
	}

	/// <summary>
	/// Handles one typed command (click X Y, send OBJECT METHOD [ARG], look), then runs frames
	/// until no scene load is pending.
	/// </summary>
	public static void Run (string line)
	{
		string[] w = line.Split (new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		if (w.Length == 3 && w [0] == "click" && float.TryParse (w [1], out x) && float.TryParse (w [2], out y)) {
			Engine.Click (x, y);
		} else if (w.Length >= 3 && w [0] == "send") {
			GameObject o = GameObject.Find (w [1]);
			object arg = w.Length > 3 ? w [3] : w [2].StartsWith ("OnCollision") ? new Collision () : null;
			if (o == null) Console.WriteLine ("no active object " + w [1]);
			else o.transform.SendMessage (w [2], arg);
		} else if (!(w.Length == 1 && w [0] == "look")) {
			Console.WriteLine ("commands: click X Y | send OBJECT METHOD [ARG] | look");
			return;
		}
		Frames ();
		if (w [0] != "look") return;
		Console.WriteLine ("scene " + Application.loadedLevelName);
		foreach (GameObject o in Engine.objects)
			if (o.activeSelf) Console.WriteLine ("object " + o.name);
		foreach (string d in Engine.drawn) Console.WriteLine (d);
	}

	static void Frames ()
	{
		while (Engine.Frame ()) Console.WriteLine ("loaded " + Application.loadedLevelName);
	}
}
