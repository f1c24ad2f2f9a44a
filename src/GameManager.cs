/*
 * Runs a picture-guessing word game. It reads questions from a JSON resource and shuffles them.
 * For the current question it builds a row of letter slots and a 21-key keyboard that mixes the
 * answer's letters with filler letters. Start loads the questions, the saved score and the win
 * flags, then calls NewLevel, which picks the next unsolved question and rebuilds the tiles while
 * cover squares animate over the picture. BustLevel and BustBukva spend coins to solve a level or
 * reveal one letter. Methods share level, completeWord, enterCharacters (where '0' marks an empty
 * slot) and banim, which blocks level switches while cover animations run; win flags are saved
 * through DataBaseWork, score and coins are read from PlayerPrefs, and the class also drives
 * banner, interstitial and rewarded ads and Play Games achievements.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System.IO;
using SimpleJSON;

using System;

using GoogleMobileAds;
using GoogleMobileAds.Api;

using GooglePlayGames;

using UnityEngine.Advertisements;

/// <summary>
/// Expects all its public panels, texts, animators and prefabs to be assigned in the Inspector,
/// because Start and the button handlers use them directly.
/// </summary>
public class GameManager : MonoBehaviour {
	
	#region Переменнные

	/// <summary>
	/// NoSound shows entry 0 when muting and entry 1 when unmuting.
	/// </summary>
	public Sprite[] buttonSprites;

	public string ban_big = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	string ban_mini = "YOUR_BANNER_AD_UNIT_ID";
	/// <summary>
	/// Counts skipped interstitial chances. Play_ReklamaGoogle_Big and Play_Reklama both use this
	/// counter.
	/// </summary>
	int reklama_count;
	
	/// <summary>
	/// The single top banner. StartGame replaces it on each start, and BackStart hides it.
	/// </summary>
	private BannerView NewBanner;
	/// <summary>
	/// Interstitial that OnBigBannerLoaded shows as soon as it finishes loading.
	/// </summary>
	private InterstitialAd BigBanner;
	
	RewardBasedVideoAd rewardBasedVideo ;
	/// <summary>
	/// Becomes true only once Play Games sign-in succeeds; until then SetAchivka reports nothing.
	/// </summary>
	public bool google_play = false;

	
	/// <summary>
	/// Indexed by SetAchivka's id, so valid ids run from 0 to 7.
	/// </summary>
	public string[] achivemas = new String[]{
		
		"ACHIEVEMENT_ID_1",
		"ACHIEVEMENT_ID_2",
		"ACHIEVEMENT_ID_3",
		"ACHIEVEMENT_ID_4",
		"ACHIEVEMENT_ID_5",
		"ACHIEVEMENT_ID_6",
		"ACHIEVEMENT_ID_7",
		"ACHIEVEMENT_ID_8"
	};



	public string liderboard = "LEADERBOARD_ID";

	/// <summary>
	/// Keyboard letters built by RandomizeKlava, 21 per level.
	/// </summary>
	public char[] klava;

	/// <summary>
	/// Pool of 24 filler letters, shuffled in place each time a keyboard is built.
	/// </summary>
	public char[]azbuka =  new char[]{
		'A','B','C','D','E',
		'F','G','H','I','J',
		'K','L','M','N','O',
		'P','Q','S','T',
		'U','V','X','Y','Z'
	};
	
	/// <summary>
	/// Working copy of the pool. Answer letters and each filler already placed are removed from it,
	/// so no filler letter repeats on one keyboard.
	/// </summary>
	public List<char> azbuka2 = new List<char>();

	public GameObject[] KlavaChars;
	public GameObject PrefDisplay;
	public GameObject PrefKlava;

	/// <summary>
	/// One display tile per answer letter, kept in word order so BustLevel can fill them position
	/// by position.
	/// </summary>
	public GameObject[] DisplayBukva;
	public string completeWord;    								//Эта переменная будет хранить слово, которое надо ввести
	public int max_kvad = 6;
	public char[] completeCharacters;							//Этот массив будет содержать полные слова из буквы слова
	/// <summary>
	/// Same length as the answer. A '0' marks a slot not yet filled, and BustBukva reveals the
	/// first such slot.
	/// </summary>
	public char[] enterCharacters;

	public Text InputText;

	public int indexbukva = 0;

	/// <summary>
	/// Set by NewLevel when every question is won. StartGame then calls ResetGame before play
	/// continues.
	/// </summary>
	public bool bwin = false;

	/// <summary>
	/// True while the cover squares are opening or closing. NewLevel does nothing while it is set,
	/// and BackStart skips its panel switch.
	/// </summary>
	public bool banim;

	/// <summary>
	/// Parent of the cover squares animated over the level picture.
	/// </summary>
	public RectTransform RTRoditel;
	public RectTransform Display_roditel;
	public RectTransform Klava_roditel;

	
	//Вывод анимации
	public Animator StartMult;
	public Animator AR_Neverno;
	public Animator AR_NewLevel;
	public Animator AR_PnMomey;

	/// <summary>
	/// Points MoneyText adds. NewLevel sets it to 9, and the closing coroutine that NewLevel starts
	/// sets it to 7 once every square has started closing.
	/// </summary>
	public int record_add = 7;
	/// <summary>
	/// Replaced in Start by the PlayerPrefs value or a starting amount.
	/// </summary>
	public int money = 5000;

	/// <summary>
	/// Position in the shuffled questions array, not the question's place in the file.
	/// </summary>
	public int level = 0;
	public int level_count = 0;
	public int record;

	public GameObject Level_Image;
	public GameObject Pn_Moneta;

	public GameObject Pn_Game;
	public GameObject Pn_Start;
	public GameObject Pn_Win;
	public GameObject Pn_Exit;
	public GameObject Pn_Vopros;
	public GameObject Pn_Rate;


	public Text Level_Text;
	public Text Level_Number;
	public Text Text_Money;
	public Text Text_Record;


	public Color[] MasColor;
	GameObject letterTile;
	

	/// <summary>
	/// LoadJson fills only Question, image, win and index.
	/// </summary>
	[Serializable]
	public class QuestionList{
		public string Question;
		public string Kategori;
		public float TimeOtvet;
		public int Views;
		public Sprite image;
		/// <summary>
		/// The per-question flag written by SaveData and restored by LoadData.
		/// </summary>
		public bool win;
		// The question's place in the file, which the save keeps, as the order is shuffled.
		public int index;
	}
	
	/// <summary>
	/// Shuffled by RandomVopros right after loading, so a question's array position and its index
	/// usually differ.
	/// </summary>
	public QuestionList[] questions;
	
	
	//Работа со звуком
	[Serializable]	
	public class SoundList{
		public string SoundName;
		public AudioClip SoundFile;		
	}		
	/// <summary>
	/// PlaySnd picks entries by position; the code uses 0, 4, 5, 7 and 9.
	/// </summary>
	public SoundList[] MySound;
	
	public AudioSource audio_src;
	public AudioSource music_src;
	public AudioClip music;
	
	/// <summary>
	/// Rebuilt on every SaveData and replaced by the stored data in LoadData.
	/// </summary>
	DataBaseClass dataBase = new DataBaseClass();

	#endregion
  
	#region Комплексный метод
	/// <summary>
	/// Shows the interstitial the moment it has loaded instead of keeping it for later.
	/// </summary>
	public void OnBigBannerLoaded(object sender, System.EventArgs args){
		BigBanner.Show();
	}

	/// <summary>
	/// Loads an interstitial only when the shared counter equals count, otherwise it counts up.
	/// With count 2 the counter goes 0→1 and 1→2 on the first two calls, and the third call loads
	/// an ad and resets it to 0, so one ad appears per three calls.
	/// </summary>
	public void Play_ReklamaGoogle_Big(string sban_big,int count){
		
		if (reklama_count == count) {
			print("создание баннера="+sban_big);
			BigBanner = new InterstitialAd (sban_big);
			AdRequest request = new AdRequest.Builder().Build();
			BigBanner.LoadAd(request);
			BigBanner.OnAdLoaded += (sender, args) => OnBigBannerLoaded (sender, args);
			reklama_count = 0;		
		} else {
			reklama_count +=1;
			print("пропускаем баннер");
		}
	}

	/// <summary>
	/// Destroys any previous banner first, so only one top banner exists at a time.
	/// </summary>
	public void Play_ReklamaGoogle_Mini(string sban_min){
		
		print("создание баннера="+sban_min);
		if (NewBanner != null) {
			NewBanner.Destroy ();
		}
		NewBanner = new BannerView(sban_min, AdSize.Banner, AdPosition.Top);
		
		AdRequest request = new AdRequest.Builder().Build();
		NewBanner.LoadAd(request);	
		
	}

	public void ViewAchivki(){
		Social.ShowAchievementsUI();
	}

	public void ViewLiderBoard(){
		Social.ShowLeaderboardUI();
	}

	/// <summary>
	/// Reporting 100 percent progress unlocks the achievement outright; the id indexes achivemas.
	/// </summary>
	public void SetAchivka(int id){

		if (google_play) {
			Social.ReportProgress (achivemas[id], 100.0, (bool success) => {if(success){print ("Открываем очивку с id"+id+" получена!");}});
		}
	}

	/// <summary>
	/// In-place Fisher–Yates shuffle, seeded by a new System.Random on each call.
	/// </summary>
	void RandomizeAzbuka (char[] arr) {
		System.Random r = new System.Random();
		for (int n = arr.Length - 1; n >= 1; --n) {
			int k = r.Next(n + 1);
			char tmp = arr[k];
			arr[k] = arr[n];
			arr[n] = tmp;
		}
	}

	/// <summary>
	/// Fills 21 cells, all starting at '0' for empty. Each answer letter goes into an empty cell
	/// and is removed once from the pool; the remaining cells get fillers drawn from the pool and
	/// removed as used. For a 5-letter answer this gives 5 answer cells and 16 fillers.
	/// </summary>
	void RandomizeKlava(){

		RandomizeAzbuka (azbuka);

		klava = new char[21];
		
		for (int i = 0; i < klava.Length; i++) {
			klava[i] = '0';
		}

		
		int r = 0;

		azbuka2.Clear();

		for(int i=0;i<azbuka.Length;i++){
			azbuka2.Add(azbuka[i]);
		}
			
		for (int a = 0; a < completeWord.Length; a++) {

			// Retries random cells until it finds one still at '0'.
			while (klava [r] != '0') {
				r = UnityEngine.Random.Range (0,klava.Length);		
			}
	
			if (klava [r] == '0') {					
				klava [r] = completeWord [a];

				azbuka2.Remove(completeWord[a]);
			}
		}


		for(int i=0;i<(klava.Length-completeWord.Length);i++){

			while (klava[r] != '0') {
				r = UnityEngine.Random.Range(0,klava.Length);
			}

			if (klava[r] == '0') {
				klava[r] = azbuka2[UnityEngine.Random.Range(0,azbuka2.Count)];
				azbuka2.Remove(klava[r]);
			}
		}

   }

	/// <summary>
	/// Letter tiles are parented to Display_roditel, so that parent's layout sets their order on
	/// screen.
	/// </summary>
	public void LoadDisplay(char[] words){
		
		DisplayBukva = new GameObject[words.Length];
			
		for (int i = 0; i < words.Length; i++) {
				
			letterTile = Instantiate(PrefDisplay,new Vector3(0,0,0) ,Quaternion.identity, Display_roditel);
			letterTile.GetComponent<bukva>().textbukv_display = words[i];
			letterTile.GetComponent<bukva>().index_bukva = -1;

			DisplayBukva[i] = letterTile;
		}
	}
				
	/// <summary>
	/// Builds one white key tile per character, normally the 21 from RandomizeKlava.
	/// </summary>
	public void LoadKlava(char[] words){
		print ("Загружаем клаву");
		
		KlavaChars = new GameObject[words.Length];
		
		for (int i = 0; i < words.Length; i++) {
			
			letterTile = Instantiate (PrefKlava, new Vector3 (0, 0, 0), Quaternion.identity, Klava_roditel);
			letterTile.GetComponent<bukva>().textbukv.text = words [i].ToString ();
			letterTile.GetComponent<UnityEngine.UI.Image>().color = Color.white;
			
			KlavaChars [i] = letterTile;
		}

	}

	/// <summary>
	/// Plays the cover animation forward on each square in turn, 0.06 s apart, with banim held for
	/// the whole run. Twenty squares take about 1.2 s.
	/// </summary>
	IEnumerator EOpenAllKvad(){

		banim = true;

		for(int i=0;i<RTRoditel.childCount;i++){

			RTRoditel.GetChild(i).GetComponent<Animator>().speed = 1;
			RTRoditel.GetChild(i).GetComponent<Animator>().enabled = true;
			RTRoditel.GetChild(i).GetComponent<Animator>().Play("kvad",-1,0);

			yield return new WaitForSeconds(0.06f);
		}
		
		banim = false;

	}

	public void OpenAllKvad(){
		StartCoroutine("EOpenAllKvad");
	}



	/// <summary>
	/// Plays the cover animation in reverse, 0.012 s apart. Each Image is turned back on first so
	/// the square is visible while it closes.
	/// </summary>
	IEnumerator ECloseAllKvad(){

		banim = true;

		for(int i=0;i<RTRoditel.childCount;i++){

			RTRoditel.GetChild(i).GetComponent<Image>().enabled = true;
			
			RTRoditel.GetChild(i).GetComponent<Animator>().speed = -1;
			RTRoditel.GetChild(i).GetComponent<Animator>().Play("kvad",-1,0);
			
			yield return new WaitForSeconds(0.012f);
		}

		// Runs after the last square has started closing, so the new picture appears under the
		// covers. level is already set by NewLevel.
		Level_Image.GetComponent<Image>().sprite = questions[level].image;

		int angle = 0;
		// Range with int bounds excludes 5, so w is 1 to 4. For example, w=2 gives 180°. BustLevel
		// turns the picture back to 0° once the level is solved.
		int w = UnityEngine.Random.Range(1,5);
		if(w==1){
			angle = 90;
		}
		if(w==2){
			angle = 180;
		}
		if(w==3){
			angle = 270;
		}
		if(w==4){
			angle = -90;
		}

		print(angle + "Радиусы");
		Level_Image.transform.eulerAngles = new Vector3(0,0,angle);

		record_add = 7;
		max_kvad = 7;

		banim = false;
	}
	
	public void CloseAllKvad(){
		StartCoroutine("ECloseAllKvad");
	}

	/// <summary>
	/// The banner is hidden even when an animation blocks the panel switch.
	/// </summary>
	public void BackStart(){
		if (!banim) {
			Pn_Game.SetActive (false);
			Pn_Start.SetActive (true);
		}
		NewBanner.Hide ();
	}

	//Простое решение
	public void BustLevel(){
		if (questions [level].win == false) {
			if (money > 9) {
				OpenAllKvad ();
				PlaySnd (4, 1.0f);
				
				AR_Neverno.enabled = true;
				AR_Neverno.GetComponent<Animator> ().Play ("pravilno", -1, 0);

				questions [level].win = true;
				Pn_Moneta.SetActive (false);
	
				AR_NewLevel.GetComponent<Animator> ().speed = 1;
				AR_NewLevel.enabled = true;
				AR_NewLevel.GetComponent<Animator> ().Play ("newlevel", -1, 0);


				for (int i = 0; i < completeWord.Length; i++) {
					DisplayBukva [i].GetComponent<bukva> ().textbukv.text = completeWord.Substring (i, 1);
					DisplayBukva [i].GetComponent<UnityEngine.UI.Image> ().color = Color.white;  
										
				}
				money -= 9; 
				Text_Money.text = money.ToString ();
		
				Level_Image.transform.eulerAngles = new Vector3(0,0,0);

				GameObject.Find ("Text_Molodec").GetComponent<Text> ().text = ":) ";

				// Counted after this question's flag is set, so the count includes the level just
				// solved.
				if(CoutWinLevel() == 5  || CoutWinLevel() == 10){

					if (PlayerPrefs.GetInt("Rate") != 1){
						Pn_Rate.SetActive(true);
					}
				}
				else{
					Play_ReklamaGoogle_Big(ban_big,2);
				}
			
				
			} else {
				print ("Нет денег!");
				PlaySnd (9, 1.0f);
				AR_PnMomey.GetComponent<Animator> ().Play ("InfoMoney", -1, 0);			
			}
		}
	}
	
	//Одна буква
	public void BustBukva(){
		// Needs more than 3 coins and charges 3. It finds the first empty slot, takes the answer
		// letter at that position, and clicks the first key in keyboard order whose text contains
		// that letter.
		if (questions [level].win == false) {
			if (money > 3) {
				char Value = ' ';
			
				// If no slot is empty, Value stays ' ', no key holds it and nothing is charged.
				for (int i = 0; i < enterCharacters.Length; i++) {
					if (enterCharacters [i] == '0') {
						Value = completeWord [i];
					
						print ("Ищем букву: " + completeWord [i]);
						break;
					}
				}
			
				for (int i = 0; i < Klava_roditel.childCount; i++) {
					if (Klava_roditel.GetChild (i).gameObject.GetComponent<bukva> ().textbukv.text.IndexOf (Value.ToString ()) >= 0) {
					
						Klava_roditel.GetChild (i).gameObject.GetComponent<bukva> ().ClickBukva (false);					
						money -= 3;
						Text_Money.text = money.ToString ();
						PlaySnd (5, 1.0f);				
						break;
					}			
				}
			} else {
				print ("Нет денег!");
				PlaySnd (9, 1.0f);
				AR_PnMomey.GetComponent<Animator> ().Play ("InfoMoney", -1, 0);							
			
			}
		}
	}



	/// <summary>
	/// The caller gains record_add points, which is 9 or 7 depending on the timing described on
	/// record_add, plus one coin.
	/// </summary>
	public void MoneyText(){
		record += record_add;
		Text_Record.text = record.ToString();
		
		money += 1;
		Text_Money.text = money.ToString();		
	}

	/// <summary>
	/// Returns 0 when no question is won or the array is empty.
	/// </summary>
	public int CoutWinLevel(){
		int wins = 0;
		
		for (int i = 0; i < questions.Length; i++) {
			
			if(questions[i].win == true){			
				wins += 1;	
			}
		}
		
		return wins;
	}

	/// <summary>
	/// After a finished game the whole game is reset before the panel is used, and a fresh banner
	/// is requested on every start.
	/// </summary>
	public void StartGame(){
		Pn_Game.SetActive(true);
		
		if(bwin ==true){
			ResetGame();		
		}

		Play_ReklamaGoogle_Mini(ban_mini);

	}

	/// <summary>
	/// Clears the tiles and every win flag, then saves at once so the cleared progress persists,
	/// and zeroes the stored record.
	/// </summary>
	public void ResetGame(){
		bwin = false;

		for (int i = 0; i < Display_roditel.childCount; i++) {
			Destroy (Display_roditel.GetChild (i).gameObject);
		}

		for (int i = 0; i < Klava_roditel.childCount; i++) {
			Destroy (Klava_roditel.GetChild (i).gameObject);
		}

		for (int i = 0; i < questions.Length; i++) {
			questions[i].win = false;
		}

		SaveData ();


		
		record = 0;
		PlayerPrefs.SetInt("Record",record);

		GameObject.Find("Text_Record_Start").GetComponent<Text>().text = ": "+ record.ToString();

		if(PlayerPrefs.GetInt("RecordWin") >0){
			GameObject.Find("Text_Record_Start").GetComponent<Text>().text = "Record: "+ record.ToString()+ ", рекорд игры: "+PlayerPrefs.GetInt("RecordWin");	
		}
		
		Text_Record.text = record.ToString();
		
		// If banim is set, the final NewLevel call returns without rebuilding, so the tiles built
		// here for question 1 remain. Otherwise NewLevel advances past 1 and rebuilds, which
		// starts play at question 2 when there are at least three questions.
		level = 1;
		completeWord = questions [level].Question.ToUpper ();
		Level_Text.text = (questions [level].Question.ToUpper());
		
		
		
		completeCharacters = completeWord.ToCharArray ();
		
		LoadDisplay (completeCharacters);
		
		RandomizeKlava();
		LoadKlava (klava);
		
		enterCharacters = new char[completeWord.Length];
		
		for (int i = 0; i < enterCharacters.Length; i++) {
			enterCharacters [i] = '0';
		}

		AR_NewLevel.enabled = true;
		AR_NewLevel.GetComponent<Animator> ().speed = -1;
		AR_NewLevel.GetComponent<Animator> ().Play ("newlevel", -1, 0);

		if(Pn_Win.activeSelf){
			Pn_Win.SetActive(false);
		}

		//Если не начать НОВЫЙ уровень то придется перезагружать кнопки
		
		NewLevel ();

	}
	
	/// <summary>
	/// Moves to the next position, wrapping from the last to 0, then searches forward with
	/// wraparound for the first unwon question. With 5 questions, a position of 3 after the step,
	/// and 3 and 4 won, z goes 3→4→5, wraps to 0, and level becomes 0 if question 0 is unwon. On a
	/// fresh start level goes 0→1, so question 0 is reached last.
	/// </summary>
	public void NewLevel(){

		if (!banim) {

			if (questions.Length - 1 == level) {
				level = 0;	
			} else {
				level += 1;		
			}

			record_add = 9;

			PlaySnd (7, 1.0f);




		
			int wins = 0;
		
			for (int i = 0; i < questions.Length; i++) {
				if (questions [i].win == true) {
					wins += 1;  
				}
			}
		
			print ("Кол-во верных ответов!" + wins);

			// When every question is won, the tiles are not rebuilt; StartGame's ResetGame does
			// that later. The best finished score is kept in RecordWin only when it is higher.
			if (wins == questions.Length) {
				bwin = true;
				print ("Игра пройдена!!!!");
				Pn_Win.SetActive (true);
				GameObject.Find ("Text_Win").GetComponent<Text> ().text = record.ToString () + " score!";
			
				if (record > PlayerPrefs.GetInt ("RecordWin")) {
					PlayerPrefs.SetInt ("RecordWin", record);
					Debug.Log ("Запишем новый рекорд");
				}	
			} else {
			
				int z = level;
									
				// The search is bounded by the array length. Since not all questions are won, it
				// always stops on an unwon one.
				for (int i = 0; i < questions.Length; i++) {
										
					if (questions [z].win == false) {

						level = z;
						break;
					} else {
						z += 1;
						print ("Текущий z " + z);
						if (z == questions.Length) {
							z = 0; 
							print ("Перематываем цикл");
						}
										
					}
				}
						
				print ("Текущий левел " + level);

				// Shows the solved count plus one over the total, so 2 wins out of 10 reads 3/10.
				Level_Number.text = "Level \n" + (CoutWinLevel () + 1).ToString () + "/" + questions.Length.ToString ();

				CloseAllKvad ();

				// Destroy takes effect at the end of the frame, so this loop still sees every old
				// child while the new tiles are created below.
				for (int i = 0; i < Display_roditel.childCount; i++) {
					Destroy (Display_roditel.GetChild (i).gameObject);
				}

				for (int i = 0; i < Klava_roditel.childCount; i++) {
					Destroy (Klava_roditel.GetChild (i).gameObject);
				}


				completeWord = questions [level].Question.ToUpper ();
				Level_Text.text = (questions [level].Question.ToUpper());



				completeCharacters = completeWord.ToCharArray ();

				LoadDisplay (completeCharacters);

				RandomizeKlava();
				LoadKlava (klava);

				enterCharacters = new char[completeWord.Length];

				for (int i = 0; i < enterCharacters.Length; i++) {
					enterCharacters [i] = '0';
				}
						
				AR_NewLevel.enabled = true;
				AR_NewLevel.GetComponent<Animator> ().speed = -1;
				AR_NewLevel.GetComponent<Animator> ().Play ("newlevel", -1, 0);
			

				AR_Neverno.enabled = true;
				AR_Neverno.GetComponent<Animator> ().speed = -1;
				AR_Neverno.GetComponent<Animator> ().Play ("pravilno", -1, 0);
			}
		}
	}


	// The score takes all its points at once, so the record saved beside this call is whole;
	// Text_Record counts up to it.
	public IEnumerator NewRecord(int points){
		// Worked case: a record of 10 plus 3 points is 13 at once, and the text shows 11, 12 and
		// 13, 0.2 s apart.
		record += points;
		for(int i=0;i<points;i++){
			Text_Record.text = (record - points + i + 1).ToString();
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	/// <summary>
	/// Same rule as Play_ReklamaGoogle_Big with count fixed at 2, sharing the same counter.
	/// </summary>
	public void Play_Reklama(string sban_big){		
		
		if (reklama_count == 2) {
			BigBanner = new InterstitialAd (sban_big);
			AdRequest request = new AdRequest.Builder().Build();
			BigBanner.LoadAd(request);
			BigBanner.OnAdLoaded += (sender, args) => OnBigBannerLoaded (sender, args);
			reklama_count = 0;		
		} else {
			reklama_count +=1;	
		}
		
	}
	
	/// <summary>
	/// If no video is loaded, a press only starts a load, and the player has to press again once it
	/// is ready.
	/// </summary>
	public void Video_Monets(){
				

		AdRequest request = new AdRequest.Builder().Build();

		// A video takes time to load: Start asks for the first, each closed video for the next.
		if(rewardBasedVideo.IsLoaded()){
			rewardBasedVideo.Show();

			
		} else {
			rewardBasedVideo.LoadAd(request,"YOUR_REWARDED_AD_UNIT_ID");	
		}

	}

	/// <summary>
	/// The SDK's reward amount is truncated to a whole number of coins.
	/// </summary>
	void HandleRewardBasedVideoRewarded(object sender, Reward args){
		money += (int)args.Amount;
		Text_Money.text = money.ToString();
	}
	
	void Start_Show(){
	}
	
	// Use this for initialization
	void Start () {
		
		Pn_Start.SetActive(true);
		Pn_Game.SetActive(false);
		LoadJson ();
		
		// LoadData matches saved flags by index, so shuffling before loading does not put flags on
		// the wrong questions.
		RandomVopros ();
		
		#region Рекорд
		// A stored value of 0 or less is shown as 0.
		record = PlayerPrefs.GetInt("Record");
		if(record >0){
			Text_Record.text = record.ToString();
			GameObject.Find("Text_Record_Start").GetComponent<Text>().text = "Record: "+ record.ToString();
		}
		else{
			Text_Record.text = "0";
			record =0;
			GameObject.Find("Text_Record_Start").GetComponent<Text>().text = "Record: "+ record.ToString();
		}
		
		
		if(PlayerPrefs.GetInt("RecordWin") > 0){
			GameObject.Find("Text_Record_Start").GetComponent<Text>().text = "Record: "+ record.ToString()+ ", Record game: "+PlayerPrefs.GetInt("RecordWin");
		}
		#endregion
		
		// Saved win flags must be loaded before the coins are decided and before NewLevel, because
		// a player who has won a level gets no starting coins, and NewLevel skips won questions and
		// checks for a finished game.
		LoadData ();

		#region Money
		// With no stored coins, a player with no wins starts with 49 and a player who has wins
		// gets 0.
		money = PlayerPrefs.GetInt("Money");
		if(money >0){
			Text_Money.text = money.ToString();
		}
		else{
			if(CoutWinLevel()==0){
				money = 49;
			}
			else{
				money = 0;
			}
			
			Text_Money.text = money.ToString();
		}
		#endregion
		
		NewLevel();
		
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate ();
			
		// Sign-in completes later through the callback. Achievements reported before it succeeds
		// are dropped by SetAchivka.
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				print ("Вошли google play");
				google_play = true;								
			} else {
				print ("Не получилось войдти google play");
			}
		});

		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}

		// Rewarded video setup: the reward handler adds coins, each close starts loading the next
		// video, and the first video is requested here.
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += (sender, args) => rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), "YOUR_REWARDED_AD_UNIT_ID");
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), "YOUR_REWARDED_AD_UNIT_ID");
	}

	/// <summary>
	/// Does nothing when no rewarded placement is ready.
	/// </summary>
	public void UnityReklama(){		
		
		if (Advertisement.IsReady("rewardedVideo")){
			ShowOptions options = new ShowOptions() {resultCallback = HandleShowResult};
			Advertisement.Show("rewardedVideo", options);
		}

	}

	/// <summary>
	/// Only a finished view pays 9 coins and plays sound 0. A skipped or failed view gives nothing.
	/// </summary>
	private void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			money += 9;
			Text_Money.text = money.ToString();
			
			PlaySnd(0,1.0f);
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	
	// Update is called once per frame
	void Update () {
		// The back key only opens the exit panel; quitting goes through AppQuit.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Pn_Exit.SetActive (true);			
		}
	}
    
	#endregion	
	
	#region Речь

	/// <summary>
	/// Stores each question's win flag with its file index rather than its shuffled position. Each
	/// pass hands the list built so far to DataBaseWork.SaveData, so the last pass hands over every
	/// entry.
	/// </summary>
	public void SaveData(){
		dataBase = new DataBaseClass();
						
		for (int i = 0; i < questions.Length; i++) {
			DataBaseClass.DataBase dataBase_temp = new DataBaseClass.DataBase();
			dataBase_temp.win = questions [i].win;
			dataBase_temp.level = questions [i].index;
			dataBase.data.Add (dataBase_temp);
			print ("Пишем" + i);
			DataBaseWork.SaveData (dataBase);
		}
		
	}
	
	public void LoadData(){
		// When nothing is stored, the flags keep the false values LoadJson gave them.
		if (DataBaseWork.GetData () != null) {
			dataBase = DataBaseWork.GetData ();
			// Each saved entry goes to the question with its index, so the file is expected to hold
			// no index that the questions lack.
			for (int i = dataBase.data.Count-1; i >=0; i--) {
				System.Array.Find (questions, q => q.index == dataBase.data [i].level).win = dataBase.data [i].win;
			}
		}	
	}		
	
	
	
	//Загрузка вопросов
	void LoadJson ()
	{
		// The text must parse as an array. Each element's string1 is the answer, and image1 names
		// a sprite under Sprites in Resources.
		TextAsset jsonTextFile = Resources.Load<TextAsset>("mult.json");				
		JSONNode N = JSON.Parse(jsonTextFile.text);
		
		questions = new QuestionList[N.Count];
		
		for ( int i = 0; i < N.Count; i++) {
			questions[i] = new QuestionList();
			questions[i].Question =  N[i]["string1"];
			questions [i].image = Resources.Load<Sprite> ("Sprites/"+ (string)N [i] ["image1"]);
			questions[i].win = false;
			// The file position, which survives the shuffle and links a question to its saved
			// flag.
			questions[i].index = i;
		}					
	}
	
	/// <summary>
	/// Fisher–Yates over the whole question array. It must run before any level is built, since
	/// level indexes the shuffled order.
	/// </summary>
	void RandomVopros ()
	{
		System.Random r = new System.Random();
		for (int n = questions.Length - 1; n > 0; --n) {
			int k = r.Next(n + 1);
			QuestionList tmp = questions[n];
			questions[n] = questions[k];
			questions[k] = tmp;
		}		
	}
	
	#endregion
	
	#region Работаем со звуком
	/// <summary>
	/// n indexes MySound, and a pitch of 1.0 plays the clip at normal speed.
	/// </summary>
	public void PlaySnd( int n , float pitch) {
		audio_src.clip = MySound[n].SoundFile;
		audio_src.Play ();
		audio_src.pitch = pitch;
		audio_src.Play ();
	}
	#endregion
	
	#region Сообшение
	
	public void OpenUrl(string site){
				
		Application.OpenURL (site);		
	}
	
	/// <summary>
	/// Sends the typed text as a URL-escaped query parameter and reports the outcome in Text_Error.
	/// </summary>
	public void SendZapros() {		
		StartCoroutine(WaitForRequest());	
	}
	
	IEnumerator WaitForRequest() {
		
		print("Проверка связи");
		
		string url = "http://games.example/gameadd.php?game_name=ugadaigame&question=" + WWW.EscapeURL(InputText.text);
		WWW www = new WWW(url);
		// Waits until the request finishes; a null error means the server answered.
		yield return www;
		
		if (www.error == null) {
			Debug.Log("WWW Ok!: " + www.text);
			GameObject.Find("Text_Error").GetComponent<Text>().text = "Request has been sent";
		} else {
			Debug.Log("WWW Error: "+ www.error);
			GameObject.Find("Text_Error").GetComponent<Text>().text = "Error";
		}
	}
	
	
	/// <summary>
	/// Toggles the effects source between full volume and silence; the music source is left alone.
	/// Any volume other than exactly 1, such as 0.5, counts as muted, so the next press sets 1.
	/// </summary>
	public void NoSound(){
		if(audio_src.volume == 1.0f){
			audio_src.volume = 0.0f;
			GameObject.Find("ImageSound").GetComponent<Image>().sprite = buttonSprites[0];
		}
		else{
			audio_src.volume = 1.0f;
			GameObject.Find("ImageSound").GetComponent<Image>().sprite = buttonSprites[1];
		}	
	}
	#endregion
	
	/// <summary>
	/// Reverses the start animation when it runs forward. Otherwise it plays forward with sound 0.
	/// </summary>
	public void StartSpeed(){
		print(StartMult.speed);

		
		if(StartMult.speed == 1){
			StartMult.speed = -1;
			StartMult.Play("miki",-1,0);
		}
		else{
			StartMult.speed = 1;
			StartMult.Play("miki",-1,0);
			
			PlaySnd(0,1.0f);
		}
	}

	public void Rate(){
		SaveData ();
		AppQuit ();

	}

	/// <summary>
	/// Storing Rate as 1 stops BustLevel from offering the rate panel again.
	/// </summary>
	public void RateNow(){
		PlayerPrefs.SetInt("Rate",1);
		Pn_Rate.SetActive(false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.UgadaiGame");
	}
	
	/// <summary>
	/// Saves the win flags before the application quits.
	/// </summary>
	public void AppQuit(){
		SaveData ();
		print ("Удалим все сохранялки");
		Application.Quit ();
	}


	/// <summary>
	/// Waits for the end of the frame so the screen is fully drawn before ReadPixels. It writes a
	/// PNG named by the current time to persistentDataPath, and on a device sends an Android share
	/// intent with that file, a text and a subject.
	/// </summary>
	public IEnumerator ShareScreenshot(){
		string shareText = "Guess the game?\n";
		string gameLink = "\tGuess the game 2017\nhttps://play.google.com/store/apps/details?id=com.example.UgadaiGame";		
		
		string subject = "Guess the game";

		yield return new WaitForEndOfFrame ();
		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true); 
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();
		byte[] dataToSave = screenTexture.EncodeToPNG();
		Destroy (screenTexture);
		string destination = System.IO.Path.Combine (Application.persistentDataPath,System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+".png");
		System.IO.File.WriteAllBytes(destination, dataToSave);
		if(!Application.isEditor){	
		
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);

			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"),shareText+gameLink);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
			// Intent.setType replaces the earlier type, so the intent carries image/jpeg.
			intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}		
	}
	
	/// <summary>
	/// Runs as a coroutine because the capture has to wait for the end of the frame.
	/// </summary>
	public void ShareMe(){
	
			StartCoroutine(ShareScreenshot());
		
	}

}
