/*
 * Builds the player's scene in code and wires every object GameManager needs into its fields. It
 * then turns each input line into a message to the game, a letter or a tile, and prints a text
 * picture of the screen. Build must run before Tap and Show, because both read gm's fields. Tap
 * ends with Host.Settle, so the screen printed next shows the state once coroutines have finished
 * or the frame limit is reached.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that the scene would do in Unity: builds the scene's objects and wires
/// GameManager's fields, delivers a player's tap and shows the screen.
/// </summary>
public static class Scene {

	static GameObject Child(string name, GameObject parent, bool active = true) {
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		child.SetActive(active);
		return child;
	}

	static Text Label(string name, GameObject parent) {
		return Child(name, parent).AddComponent<Text>();
	}

	static Animator Animated(string name, GameObject parent) {
		return Child(name, parent).AddComponent<Animator>();
	}

	/// <summary>A letter prefab: Image, Animator, bukva, and a child Text as its textbukv.</summary>
	static GameObject Letter(string name, GameObject parent) {
		GameObject letter = Child(name, parent);
		letter.AddComponent<Image>();
		letter.AddComponent<Animator>();
		letter.AddComponent<bukva>().textbukv = Label("Text", letter);
		return letter;
	}

	public static GameManager Build() {
		// Prefabs are assets, not live objects: they wait under an inactive holder.
		GameObject prefabs = new GameObject("Prefabs");
		// Objects under an inactive holder are skipped by FindObjectsOfType, so the prefab letters
		// get no Start or Update and their Texts never reach Show.
		prefabs.SetActive(false);
		GameObject canvas = new GameObject("Canvas");
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();

		gm.PrefDisplay = Letter("PrefDisplay", prefabs);
		gm.PrefKlava = Letter("PrefKlava", prefabs);

		gm.Pn_Start = Child("Pn_Start", canvas);
		gm.Pn_Game = Child("Pn_Game", canvas);
		// Only Pn_Start and Pn_Game start active, so Show's first line begins as [Pn_Start
		// Pn_Game].
		gm.Pn_Win = Child("Pn_Win", canvas, false);
		gm.Pn_Exit = Child("Pn_Exit", canvas, false);
		gm.Pn_Vopros = Child("Pn_Vopros", canvas, false);
		gm.Pn_Rate = Child("Pn_Rate", canvas, false);
		gm.Pn_Moneta = Child("Pn_Moneta", canvas, false);

		gm.StartMult = Animated("StartMult", gm.Pn_Start);
		Label("Text_Record_Start", gm.Pn_Start);

		gm.Level_Image = Child("Level_Image", gm.Pn_Game);
		gm.Level_Image.AddComponent<Image>();
		gm.RTRoditel = (RectTransform)Child("RTRoditel", gm.Pn_Game).transform;
		// There are twenty tiles, Kvadrat0 to Kvadrat19, and "tile N" picks one by this order.
		// Their bukva gets no textbukv, unlike a letter prefab's.
		for (int i = 0; i < 20; i++) {
			GameObject tile = Child("Kvadrat" + i, gm.RTRoditel.gameObject);
			tile.AddComponent<Image>();
			tile.AddComponent<Animator>();
			tile.AddComponent<bukva>();
		}
		gm.Display_roditel = (RectTransform)Child("Display_roditel", gm.Pn_Game).transform;
		gm.Klava_roditel = (RectTransform)Child("Klava_roditel", gm.Pn_Game).transform;
		gm.Level_Text = Label("Level_Text", gm.Pn_Game);
		gm.Level_Number = Label("Level_Number", gm.Pn_Game);
		gm.Text_Money = Label("Text_Money", gm.Pn_Game);
		gm.Text_Record = Label("Text_Record", gm.Pn_Game);
		Label("Text_Molodec", gm.Pn_Game);
		gm.AR_Neverno = Animated("AR_Neverno", gm.Pn_Game);
		gm.AR_NewLevel = Animated("AR_NewLevel", gm.Pn_Game);
		gm.AR_PnMomey = Animated("AR_PnMomey", gm.Pn_Game);

		Label("Text_Win", gm.Pn_Win);
		gm.InputText = Label("InputText", canvas);
		Label("Text_Error", canvas);
		Child("ImageSound", canvas).AddComponent<Image>();

		gm.audio_src = gm.gameObject.AddComponent<AudioSource>();
		gm.music_src = gm.gameObject.AddComponent<AudioSource>();
		// This makes ten entries, sound0 to sound9, and each clip carries its entry's name.
		gm.MySound = Enumerable.Range(0, 10).Select(i => new GameManager.SoundList { SoundName = "sound" + i, SoundFile = new AudioClip { name = "sound" + i } }).ToArray();
		gm.MasColor = new[] { Color.white, new Color(1, 0, 0), new Color(1, 0.5f, 0), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 0.5f, 1), new Color(0.5f, 0, 1) };
		gm.buttonSprites = new[] { new Sprite { name = "sound_off" }, new Sprite { name = "sound_on" } };
		return gm;
	}

	/// <summary>
	/// One line of the player's input: a GameManager method (with its argument) as a button sends
	/// it; "key N", "slot N", "tile N"; "type TEXT" into InputText; "esc". Frames then run until
	/// the coroutines have settled.
	/// </summary>
	public static void Tap(GameManager gm, string line) {
		// The line is split at the first space only, so "type TEXT" keeps any spaces in TEXT.
		// "key" with no number leaves argument null, int.Parse throws, and the caller prints the
		// message as a "?" line.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : null;
		switch (words[0]) {
		case "key":
			// GetChild throws when N is past the row's last child. An inactive child ignores the
			// message.
			gm.Klava_roditel.GetChild(int.Parse(argument)).gameObject.SendMessage("ClickBukva", false);
			break;
		case "slot":
			gm.Display_roditel.GetChild(int.Parse(argument)).gameObject.SendMessage("ClickBukvaDisplay");
			break;
		case "tile":
			gm.RTRoditel.GetChild(int.Parse(argument)).gameObject.SendMessage("HideKvadrat");
			break;
		case "type":
			gm.InputText.text = argument ?? "";
			break;
		case "esc":
			Host.Press(KeyCode.Escape);
			break;
		default:
			// Any other word is taken as a method name on gm. SendMessage converts the text to the
			// method's parameter type, so "3" reaches an int parameter as 3, and a method with no
			// parameters ignores it. An unknown name is only logged.
			gm.gameObject.SendMessage(words[0], argument);
			break;
		}
		Host.Settle();
	}

	static string Letters(Transform row, System.Func<bukva, int, string> show) {
		// The index is the child's position in the row, so the key numbers printed here are the
		// ones "key N" accepts.
		return string.Join(" ", Enumerable.Range(0, row.childCount).Select(i => show(row.GetChild(i).GetComponent<bukva>(), i)));
	}

	public static string Show(GameManager gm) {
		var screen = new StringBuilder();
		GameObject[] panels = { gm.Pn_Start, gm.Pn_Game, gm.Pn_Win, gm.Pn_Exit, gm.Pn_Vopros, gm.Pn_Rate, gm.Pn_Moneta };
		screen.AppendLine("[" + string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name)) + "]");
		// Newlines are removed so the level number stays on one line.
		screen.AppendLine(gm.Level_Number.text.Replace("\n", "") + "  " + gm.Level_Text.text);
		if (gm.Pn_Game.activeSelf) {
			screen.AppendLine("slots: " + Letters(gm.Display_roditel, (b, i) => b.textbukv.text == "" ? "_" : b.textbukv.text));
			// A key that was used ("umen") until it comes back ("uvel") shows as '.'.
			screen.AppendLine("keys: " + Letters(gm.Klava_roditel, (b, i) => i + ":" + (b.GetComponent<Animator>().state == "umen" ? "." : b.textbukv.text)));
		}
		screen.AppendLine("Money: " + gm.Text_Money.text + "  Score: " + gm.Text_Record.text);
		Text[] shown = { gm.Level_Number, gm.Level_Text, gm.Text_Money, gm.Text_Record };
		// Only Texts active in the hierarchy are found, so labels on hidden panels drop out.
		foreach (Text text in Object.FindObjectsOfType<Text>()) {
			// A letter's Text sits under the letter, which sits under its row, so the grandparent
			// is the row. This skips letters already printed as slots and keys. Labels directly on
			// the canvas get a null grandparent.
			Transform row = text.transform.parent.parent;
			if (text.text != "" && !shown.Contains(text) && row != gm.Display_roditel && row != gm.Klava_roditel) {
				screen.AppendLine(text.gameObject.name + ": " + text.text);
			}
		}
		return screen.ToString();
	}
}
