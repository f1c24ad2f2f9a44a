/*
 * Drives one letter cell of a word puzzle, used both as a keyboard key and as an answer slot, with
 * all shared state kept on the scene's GameManager. ClickBukva copies a key's letter into the
 * first empty answer slot and records it in GM.enterCharacters, where '0' marks an empty slot.
 * Once every slot is filled, it checks the word: a match awards coins, saves records and may show
 * an ad or a rate panel, while a mismatch clears the last slot. ClickBukvaDisplay empties a slot,
 * returns its letter to its key and recomputes GM.indexbukva. HideKvadrat plays a hiding animation
 * while GM.max_kvad allows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bukva : MonoBehaviour {

	public GameManager GM;
	public Text textbukv;

	public char textbukv_display;
	/// <summary>
	/// On an answer slot, this holds the sibling index of the keyboard key whose letter the slot
	/// shows, and it is used to index GM.KlavaChars; -1 means the slot is empty, and clicks on the
	/// slot then do nothing.
	/// </summary>
	public int index_bukva;
	public int index_bukva_display;


	// Use this for initialization
	void Start () {

		// GameObject.Find only finds an active object with exactly this name; if none exists, the
		// GetComponent call throws, and every other method relies on GM being set here.
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Counts the entries of GM.enterCharacters that differ from the '0' empty marker; for example,
	/// A,B,'0',D gives 3.
	/// </summary>
	public int CountBukv(){
		int filled = 0;
		for (int i = 0; i < GM.enterCharacters.Length; i++) {
			if (GM.enterCharacters [i] != '0') {
				filled++;
			}
		}
		return filled;
	}


	/// <summary>
	/// Plays the clava animation from its start, then hides this object's Image after half a
	/// second.
	/// </summary>
	IEnumerator AnimBukvaMini(){
		gameObject.GetComponent<Animator> ().Play ("clava", -1, 0f);
		yield return new WaitForSeconds (0.5f);
		gameObject.GetComponent<Image> ().enabled = false;
	}


	/// <summary>
	/// Does nothing once the current question is won; otherwise it removes one placed letter so the
	/// player can retype from the earliest gap.
	/// </summary>
	public void ClickBukvaDisplay(){
		if (GM.questions [GM.level].win == false) {
			if (index_bukva != -1) {
				GM.PlaySnd (1, 1f);
				GM.KlavaChars [index_bukva].GetComponent<Animator> ().Play ("uvel", -1, 0f);
				index_bukva = -1;
				// The slot's sibling index must match its position in GM.enterCharacters and
				// GM.DisplayBukva, or this clears the wrong entry.
				GM.enterCharacters [transform.GetSiblingIndex()] = '0';
				textbukv.text = "";
				gameObject.GetComponent<Image> ().color = new Color32 (46, 46, 46, 255);

				// Finds the first '0'; because one was just written, the result is at most this
				// slot's index. Example: clearing index 2 of A,'0',C,D gives A,'0','0',D, so
				// firstEmpty is 1 and the next typed letter goes to slot 1.
				int firstEmpty = 0;
				print ("тестим2");
				for (int i = 0; i < GM.enterCharacters.Length; i++) {
					print ("+ " + firstEmpty);
					if (GM.enterCharacters [i] == '0') {
						break;
					}
					firstEmpty++;
				}
				print (" начиная" + firstEmpty);
				GM.indexbukva = firstEmpty;

				print ("Кол-во букв:" + CountBukv ());


			} else {
				print ("нету индекса");
			}
		}
	}

	/// <summary>
	/// Called on a keyboard key: puts its letter in the first empty answer slot, and once all slots
	/// are filled, compares the entry with GM.completeWord.
	/// </summary>
	public void ClickBukva(bool bust){

		// When every letter is placed, further key presses are ignored, including during the delay
		// before a wrong entry is cleared.
		if (CountBukv () != GM.completeWord.Length) {
			int firstEmpty = 0;
			int id_zero = 0;
			print ("тестим");
			// When an empty slot exists, firstEmpty and id_zero both end as its index.
			for (int i = 0; i < GM.enterCharacters.Length; i++) {
				print ("+ " + firstEmpty);
				if (GM.enterCharacters [i] == '0') {

					id_zero = i;
					break;
				}
				firstEmpty++;
			}
			print (" начиная" + firstEmpty);
			GM.indexbukva = firstEmpty;
			GM.PlaySnd (0, 1f);
			gameObject.GetComponent<Animator> ().Play ("umen", -1, 0f);

			// Both indices name the same slot whenever a '0' was found, so either branch writes
			// the same cell; the slot stores this key's sibling index so that ClickBukvaDisplay
			// can return the letter.
			if (bust == false) {

				print (GM.indexbukva);
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.text = textbukv.text;
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().index_bukva = transform.GetSiblingIndex ();

				GM.DisplayBukva [GM.indexbukva].GetComponent<Image> ().color = Color.white;

			} else {

				GM.DisplayBukva [id_zero].GetComponent<bukva> ().textbukv.text = textbukv.text;
				GM.DisplayBukva [id_zero].GetComponent<bukva> ().index_bukva = transform.GetSiblingIndex ();

				GM.DisplayBukva [id_zero].GetComponent<Image> ().color = Color.white;


			}

			// Colours the letter by slot position: positions 0 to 5 use MasColor 1 to 6, and later
			// positions follow the listed pattern, while positions past 18 keep their current
			// colour. Example: the fourth slot (firstEmpty 3) gets MasColor[4].
			if (firstEmpty == 0) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [1];
			}
			if (firstEmpty == 1) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [2];
			}
			if (firstEmpty == 2) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [3];
			}
			if (firstEmpty == 3) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [4];
			}
			if (firstEmpty == 4) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [5];
			}
			if (firstEmpty == 5) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [6];
			}
			if (firstEmpty == 6) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [2];
			}
			if (firstEmpty == 7) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [1];
			}
			if (firstEmpty == 8) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [2];
			}
			if (firstEmpty == 9) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [3];
			}
			if (firstEmpty == 10) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [4];
			}
			if (firstEmpty == 11) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [5];
			}
			if (firstEmpty == 12) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [6];
			}
			if (firstEmpty == 13) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [2];
			}
			if (firstEmpty == 14) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [1];
			}
			if (firstEmpty == 15) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [1];
			}
			if (firstEmpty == 16) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [2];
			}
			if (firstEmpty == 17) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [3];
			}
			if (firstEmpty == 18) {
				GM.DisplayBukva [GM.indexbukva].GetComponent<bukva> ().textbukv.color = GM.MasColor [4];
			}









			// Stores the key's first character, so the key's text must not be empty; a '0' letter
			// would be counted as an empty slot.
			GM.enterCharacters [GM.indexbukva] = textbukv.text [0];

			// Runs only when this letter filled the last gap; the joined characters must equal
			// GM.completeWord exactly, case included.
			if (CountBukv () == GM.completeWord.Length) {

				string enteredWord = new string (GM.enterCharacters);
				print (enteredWord);


				if (GM.completeWord == enteredWord) {
					print ("слово верно");
					StartCoroutine (GM.NewRecord (GM.record_add));

					// The +3 shown in Text_Molodec.
					GM.money+=3;

					GM.Text_Money.text = "" + GM.money;

					GM.Pn_Moneta.SetActive (true);

					GM.OpenAllKvad ();

		

					GM.AR_Neverno.GetComponent<Animator> ().enabled = true;
					GM.AR_Neverno.GetComponent<Animator> ().speed = 1f;
					GM.AR_Neverno.GetComponent<Animator> ().Play ("pravilno", -1, 0f);
					GM.PlaySnd (2, 1f);

					// Setting win stops ClickBukvaDisplay from removing letters of the solved
					// word.
					GM.questions [GM.level].win = true;

					GameObject.Find ("Text_Molodec").GetComponent<Text> ().text = "Молодец +3";

					GM.AR_NewLevel.GetComponent<Animator> ().speed = 1f;
					GM.AR_NewLevel.GetComponent<Animator> ().enabled = true;
					GM.AR_NewLevel.GetComponent<Animator> ().Play ("newlevel", -1, 0f);
					GameObject.Find ("Text_Record_Start").GetComponent<Text> ().text = "Рекорд: " + GM.record;

					// GetInt returns 0 for a missing key, so the game record is appended only
					// after one has been stored.
					if (PlayerPrefs.GetInt ("RecordWin") > 0) {
                        GameObject.Find("Text_Record_Start").GetComponent<Text>().text = "Рекорд: " + GM.record + ", рекорд игры: " + PlayerPrefs.GetInt("RecordWin");

                    }


					// A missing Record key reads as 0, so any positive record is saved on the
					// first win.
					if (GM.record > PlayerPrefs.GetInt ("Record")) {


						PlayerPrefs.SetInt ("Record", GM.record);
						Debug.Log ("Запишем новый рекорд");

						//Если включены гугл плей
						if (GM.google_play) {
							//Отправим рекорд в рейтинг
							Social.ReportScore(GM.record, GM.liderboard, (bool success) => {
								// handle success or failure
								if(success){
									print("Удачно добавлен в рейтинг");
								}
							});
						}

					}


					// Saves the coin total whenever it is higher than the stored value.
					if (GM.money > PlayerPrefs.GetInt ("Money")) {

						PlayerPrefs.SetInt ("Money", GM.money);
						Debug.Log ("Запишем деньги");

						//Если включены гугл плей
						if (GM.google_play) {
							//Отправим рекорд в рейтинг
							Social.ReportScore(GM.record, GM.liderboard, (bool success) => {
								// handle success or failure
								if(success){
									print("Удачно добавлен в рейтинг");
								}
							});
						}

					}



					// On the 5th or 10th win no ad plays, and the rate panel shows unless the
					// player already chose to rate.
					if (GM.CoutWinLevel () == 5 || GM.CoutWinLevel () == 10) {
						if (PlayerPrefs.GetInt ("Rate") != 1) {
							GM.Pn_Rate.SetActive (true);
						}
					} else {
						GM.Play_ReklamaGoogle_Big (GM.ban_big, 2);
					}

				} else {
					print ("неправильно");
					// Passes the last slot index, so only that letter is cleared; for example, a
					// five-letter word clears slot 4, and GM.indexbukva then points there.
					StartCoroutine (Nepravilno(GM.completeWord.Length - 1));


					GM.PlaySnd (3, 1f);

				}

			}

		}
	}

	/// <summary>
	/// Shows the wrong-answer animation, removes the letter in the given slot through
	/// ClickBukvaDisplay after 0.7 seconds, then plays the same clip again.
	/// </summary>
	IEnumerator Nepravilno(int slot){
		
		GM.AR_Neverno.GetComponent<Animator> ().enabled = true;
		GM.AR_Neverno.GetComponent<Animator> ().speed = 1f;
		GM.AR_Neverno.GetComponent<Animator> ().Play ("neverno", -1, 0f);

		yield return new WaitForSeconds (0.7f);
		GM.DisplayBukva [slot].GetComponent<bukva> ().ClickBukvaDisplay ();

		// A negative speed plays the neverno clip in reverse.
		GM.AR_Neverno.GetComponent<Animator> ().speed = -1f;
		GM.AR_Neverno.GetComponent<Animator> ().Play ("neverno", -1, 0f);
	}

	IEnumerator EHideKvadrat(){
		// GM.banim stays true for the one-second animation; if this object is deactivated during
		// the wait, the coroutine stops and banim stays true.
		GM.banim = true;

		GetComponent<Animator> ().enabled = true;
		GetComponent<Animator> ().speed = 1f;
		GetComponent<Animator> ().Play ("kvad2", -1, 0f);

		GM.PlaySnd (6, 1f);
		yield return new WaitForSeconds (1f);

		GetComponent<Image> ().enabled = false;

		GM.banim = false;

	}

	/// <summary>
	/// Each call that acts lowers GM.record_add, the amount later passed to GM.NewRecord on a
	/// correct word, and uses up one of GM.max_kvad; with max_kvad at 2, only the first two calls
	/// act.
	/// </summary>
	public void HideKvadrat(){
		if (GM.max_kvad > 0) {
			GM.record_add--;
			// The coroutine is started by name, so this string must match EHideKvadrat exactly.
			StartCoroutine ("EHideKvadrat");
			GM.max_kvad --;
			
		}
	}
}
