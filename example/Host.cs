/*
 * Sets up the showroom and race-end objects, sends Start, then runs one frame for each line of
 * standard input. In each frame the first word either sends a message or sets an input, then
 * Update and OnGUI go to every active GameObject, the one-frame inputs are cleared and a status
 * line is printed. State that must outlive a frame lives in statics such as Horse_Run,
 * PlayerPrefs, Input and Application.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part, and no more: builds the objects of the showroom and the race's end as their
/// scenes would, sends Start, then runs one frame for each command read from standard input and prints
/// a status line after it.
/// </summary>
public static class Host {

	static void SendToAll(string methodName) {
		// FindObjectsOfType returns a copy of the object list, so objects created while a message
		// runs are reached only in a later frame; inactive objects ignore the message.
		foreach (Object found in Object.FindObjectsOfType(typeof(GameObject)))
			((GameObject)found).SendMessage(methodName);
	}

	static GameObject Find(string name) {
		// Only GameObjects are searched, so the textures that share a button's name never match;
		// the first object with the name wins.
		return (GameObject)System.Array.Find(Object.FindObjectsOfType(typeof(GameObject)), found => found.name == name);
	}

	static GUITexture NewGUITexture(string name) {
		return new GameObject(name).AddComponent<GUITexture>();
	}

	static Texture2D NewTexture(string name) {
		return new Texture2D { name = name };
	}

	static void Main() {
		// Play, Pause and Stop print these object names, and the tests look for them.
		StartUpSoundController_Script sound = new GameObject("SoundController").AddComponent<StartUpSoundController_Script>();
		sound.buttonSound = new GameObject("ButtonSound").AddComponent<AudioSource>();
		sound.menuBGMusic = new GameObject("MenuBGMusic").AddComponent<AudioSource>();
		sound.gamePlayBGMusic = new GameObject("GamePlayBGMusic").AddComponent<AudioSource>();

		GUITexture carGallery = NewGUITexture("CarGallery");
		GUITexture lockTexture = NewGUITexture("Lock");
		GUITexture carCoins = NewGUITexture("CarCoins");
		GUITexture selectDisabled = NewGUITexture("SelectDisabled");
		selectDisabled.gameObject.SetActive(false);
		Texture2D[] carTextures = new Texture2D[5];
		for (int i = 0; i < carTextures.Length; i++)
			carTextures[i] = NewTexture("car" + i);
		carGallery.texture = carTextures[0];

		// The five showroom buttons, in the order of CAR_GALLARY.
		string[] names = { "next", "prev", "buy", "select", "back" };
		GUITexture[] looks = new GUITexture[names.Length];
		for (int i = 0; i < names.Length; i++)
			looks[i] = NewGUITexture(names[i]);
		GallaryCar[] buttons = new GallaryCar[names.Length];
		for (int i = 0; i < names.Length; i++) {
			GallaryCar button = buttons[i] = looks[i].gameObject.AddComponent<GallaryCar>();
			// The cast is right only because names follows the enum's order, so index 3 becomes
			// CAR_SELECT.
			button.cargallary = (CAR_GALLARY)i;
			button.car_texture = looks[i];
			// Index 0 is the normal look and index 1 the pressed one; the status line prints the
			// current texture's name, for example next-pressed.
			button.car_tex2d = new Texture2D[] { NewTexture(names[i]), NewTexture(names[i] + "-pressed") };
			button.car_texture.texture = button.car_tex2d[0];
			button.car_gallery = carGallery;
			button.car_tex = carTextures;
			button.lock_texture = lockTexture;
			button.car_coins = carCoins;
			// Every button gets the buy button's look as buy_texture and the select button's look
			// as next_texture.
			button.buy_texture = looks[2];
			button.next_texture = looks[3];
			button.next_texture_dis = selectDisabled;
		}

		GameOver_Script gameOver = new GameObject("GameOver").AddComponent<GameOver_Script>();
		gameOver.skin = new GUISkin { customStyles = new GUIStyle[] { new GUIStyle { name = "Replay" }, new GUIStyle { name = "Home" }, new GUIStyle { name = "GO_Instruction" } } };
		gameOver.LoadingTexture = NewTexture("loading");

		SendToAll("Start");

		string line;
		while ((line = System.Console.ReadLine()) != null) {
			// A first word that matches no case, such as x or an empty line, still runs a frame
			// with no input.
			string[] words = line.Split(' ');
			switch (words[0]) {
			case "next": case "prev": case "buy": case "select": case "back":
				// A bare button word is a whole click: down, then up, before this frame's Update.
				Find(words[0]).SendMessage("OnMouseDown");
				Find(words[0]).SendMessage("OnMouseUp");
				break;
			case "down": case "up": case "exit":
				string message = words[0] == "down" ? "OnMouseDown" : words[0] == "up" ? "OnMouseUp" : "OnMouseExit";
				Find(words[1]).SendMessage(message);
				break;
			case "escape":
				// Held for one frame only, because it is cleared after OnGUI below.
				Input.keyUp = KeyCode.Escape;
				break;
			case "click":
				Input.click = new Vector3 { x = float.Parse(words[1]), y = float.Parse(words[2]) };
				break;
			case "screen":
				Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), true);
				break;
			case "platform":
				Application.platform = System.Enum.Parse<RuntimePlatform>(words[1]);
				System.Console.WriteLine("mobile " + buttons[0].IsMobile());
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "race":
				// The race is not part of the project, so its result is given.
				Horse_Run.minutes = int.Parse(words[1]);
				Horse_Run.seconds = int.Parse(words[2]);
				Horse_Run.isFalutValue = int.Parse(words[3]);
				Horse_Run.currentCash = int.Parse(words[4]);
				IsLevelCompleteTrigger.isLevelCompleteCollide = words.Length > 5 && words[5] == "complete";
				Horse_Run.IsGameOver = true;
				break;
			}

			// Every object gets Update before any gets OnGUI, so a change made in Update shows up
			// in this frame's drawing.
			SendToAll("Update");
			SendToAll("OnGUI");
			Input.keyUp = KeyCode.None;
			Input.click = null;

			string shown = "";
			foreach (GallaryCar button in buttons)
				shown += " " + (button.gameObject.activeSelf ? button.car_texture.texture.name : "-");
			int level = Horse_Run.isLevel1 ? 1 : Horse_Run.isLevel2 ? 2 : Horse_Run.isLevel3 ? 3 : Horse_Run.isLevel4 ? 4 : 0;
			// The line starts with "> ", which the tests split on; scene stays empty until a level
			// is loaded.
			System.Console.WriteLine("> car " + GallaryCar.cur_car + " shown " + carGallery.texture.name + (lockTexture.gameObject.activeSelf ? " locked" : "")
				+ " | buttons" + shown + " | coins " + PlayerPrefs.GetInt("coins") + " chosen " + PlayerPrefs.GetInt("car")
				+ " | level " + level + " | scene " + Application.loadedLevelName + " | timeScale " + Time.timeScale);
		}
	}
}
