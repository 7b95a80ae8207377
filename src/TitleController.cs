/*
 * Runs the title screen. Start scales the UI parts by MainManager's zoom factor, registers and
 * starts the title BGM, and draws the saved best stage of each difficulty as digit sprites. Each
 * frame, Update reads the first touch. On Began, checkTouchStart records the Menu-layer collider
 * under the finger; on Ended, checkTouchEnd tests again and acts only if the same object is still
 * under the finger. Which buttons respond depends on the window state: the title window, the
 * tutorial window or the level select window. Picking a difficulty sets MainManager.difficult,
 * stops the BGM and loads the Room scene once a one-second iTween finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TitleController : MonoBehaviour {
	
	//ブラックカバー
	public GameObject blackCover;

	//レベルセレクトWindow
	public GameObject levelSelectWindow;
	
	//チュートリアルWindow
	public GameObject tutorialWindow;

	//Startボタン
	public GameObject startButton;
	
	//Volumeボタン
	public GameObject volumeButton;
	
	//header
	public GameObject header;

	//footer
	public GameObject footer;
	
	//背景
	public GameObject bg;
	
	//EASYレベルセレクトボタン
	public GameObject easyButton;
	
	//NORMALレベルセレクトボタン
	public GameObject normalButton;
	
	//HARDレベルセレクトボタン
	public GameObject hardButton;
	
	//戻るボタン
	public GameObject backButton;
	
	//EASYレベルセレクトボタンアニメーション
	public GameObject easyAnimeButton;
	
	//NORMALレベルセレクトボタンアニメーション
	public GameObject normalAnimeButton;
	
	//HARDレベルセレクトボタンアニメーション
	public GameObject hardAnimeButton;

	//EASYステージ数
	public GameObject bestEASY1;
	public GameObject bestEASY10;
	public GameObject bestEASY100;
	public GameObject bestEASY1000;
	public GameObject bestEASY10000;
	public GameObject bestEASY100000;
	public GameObject bestEASY1000000;
	public GameObject bestEASY10000000;

	//NORMALステージ数
	public GameObject bestNORMAL1;
	public GameObject bestNORMAL10;
	public GameObject bestNORMAL100;
	public GameObject bestNORMAL1000;
	public GameObject bestNORMAL10000;
	public GameObject bestNORMAL100000;
	public GameObject bestNORMAL1000000;
	public GameObject bestNORMAL10000000;

	//HARDステージ数
	public GameObject bestHARD1;
	public GameObject bestHARD10;
	public GameObject bestHARD100;
	public GameObject bestHARD1000;
	public GameObject bestHARD10000;
	public GameObject bestHARD100000;
	public GameObject bestHARD1000000;
	public GameObject bestHARD10000000;

	//stage数0
	public Sprite stageNoSprite0;

	//stage数1
	public Sprite stageNoSprite1;

	//stage数2
	public Sprite stageNoSprite2;

	//stage数3
	public Sprite stageNoSprite3;

	//stage数4
	public Sprite stageNoSprite4;

	//stage数5
	public Sprite stageNoSprite5;

	//stage数6
	public Sprite stageNoSprite6;

	//stage数7
	public Sprite stageNoSprite7;

	//stage数8
	public Sprite stageNoSprite8;

	//stage数9
	public Sprite stageNoSprite9;

	//touch数
	public GUIText touchCountInfoGUIText;
	
	public GUIText touchInfoGUIText;
	
	public GUIText dragInfoGUIText;
	
	public GUIText touchNowInfoGUIText;
	
	public GUIText touchWaitInfoGUIText;
	
	//touchを開始したオブジェクト名
	public GUIText touchStartObjectInfoGUIText;

	//touchを終了したオブジェクト名
	public GUIText touchEndObjectInfoGUIText;
	
	/// <summary>
	/// Copy of Input.GetTouch(0) taken in Update and read by checkTouchStart and checkTouchEnd to
	/// get the tap position.
	/// </summary>
	private Touch touch;						//touch情報格納用
	private bool touchFlag = false;				//touchflag
	/// <summary>
	/// Set true at the start of checkTouchEnd and false at its end; while it is true, Update skips
	/// reading input.
	/// </summary>
	private bool touchWait = false;				//touchflag
	private bool touchNowFlag = false;			//touch中
	private bool dragStartFlag = false;			//scroll開始
	private bool dragNowFlag = false;			//scroll中
	private bool touchStartFlag = false;		//touch開始
	private bool touchEndFlag = false;			//touch開終了
	private Vector3 screenSpace = Vector3.zero;			//スクリーン座標
	private Vector3 tapPoint = Vector3.zero;			//タッチしているスクリーン座標
	private Vector2 screenPoint = Vector2.zero;			//タッチしているワールド座標
	private Collider2D collision2d;				//衝突対象
	private RaycastHit2D hitObject;				//当たり判定
	private int layerNo;						//layer番号
	private int layerMask;						//layerビットマスク
	/// <summary>
	/// Name of the Menu-layer collider hit on Began. checkTouchEnd compares it with the collider
	/// hit on Ended, so a press that slides off its button does nothing. It is cleared whenever no
	/// finger is down.
	/// </summary>
	private string touchStartObjectName = string.Empty;			//touchを開始したオブジェクト名
	private int fingerID = -1;					//指id
	private float timer = 0;				//コールバック間隔用
	private float waitTime = 0.01f;				//間隔
	
	/// <summary>
	/// Backing field of the titleWindow property; starts true because the scene opens on the title
	/// window.
	/// </summary>
	private bool titleWindowActiveFlag = true;		//タイトルウィンドウの表示フラグ
	
	private int stageMaxNo;				//最大ステージ数
	private List<Sprite> stageNoSpriteList;								//ステージ数Sprite
	private List<GameObject> stageMaxNoEASYGameObjectList;				//max表示
	private List<GameObject> stageMaxNoNORMALGameObjectList;				//max表示
	private List<GameObject> stageMaxNoHARDGameObjectList;				//max表示
	/// <summary>
	/// Keys are "EASY", "NORMAL" and "HARD". Each list holds eight digit objects, ones digit first,
	/// so index i shows the digit worth 10^i.
	/// </summary>
	private Dictionary<string,List <GameObject> > stageNoGameObjectList;				//level毎のステージ表示
	

	private int watchTutorial = 0;			//チュートリアル見た
	void Start () {

		//ミュートフラグチェック
		if (SingletonMonoBehaviour<SoundManager>.Instance.mute == true){
			// The volume button's animation is chosen from SoundManager's current mute state, so
			// it matches the saved setting when the scene opens.
			volumeButton.GetComponent<Animator> ().Play("SoundOff");
		}else{
			volumeButton.GetComponent<Animator> ().Play("SoundOn");
		}
		
		//BGMのロードして登録、ループフラグ
		SingletonMonoBehaviour<SoundManager>.Instance.addBGM("BGM/tw051", "TitleBGM");
		// Registering and setting loop here lets the playBGM call at the end of Start find
		// "TitleBGM".
		SingletonMonoBehaviour<SoundManager>.Instance.setLoopBGM("TitleBGM",true);
		
		//パーツのセット
		
		header.transform.position = new Vector3 (0, Screen.height / 2, 0);
		footer.transform.position = new Vector3 (0, -(Screen.height / 2) + 100, 0);

		Vector3 vec;	
		//levelSelectWindow
		vec = levelSelectWindow.transform.localScale;
		// x and y both use screenZoomScaleWidth, so the window keeps its proportions. The factor
		// multiplies the scale already set on the object, so running this twice would scale it
		// twice.
		vec.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		vec.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		levelSelectWindow.transform.localScale = vec;

		//header
		vec = header.transform.localScale;
		vec.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		vec.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		header.transform.localScale = vec;
		
		//footer
		vec = footer.transform.localScale;
		vec.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		vec.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		footer.transform.localScale = vec;

		//bg
		vec = bg.transform.localScale;
		vec.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		vec.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		bg.transform.localScale = vec;

		//tutorialウィンドウ
		vec = tutorialWindow.transform.localScale;
		vec.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		vec.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tutorialWindow.transform.localScale = vec;
		
		//ステージ数系

		//stageNo
		stageNoSpriteList = new List<Sprite>();
		// Sprites are added in digit order, so stageNoSpriteList[d] is the sprite for digit d,
		// which dispMaxStageNo depends on.
		stageNoSpriteList.Add (stageNoSprite0);
		stageNoSpriteList.Add (stageNoSprite1);
		stageNoSpriteList.Add (stageNoSprite2);
		stageNoSpriteList.Add (stageNoSprite3);
		stageNoSpriteList.Add (stageNoSprite4);
		stageNoSpriteList.Add (stageNoSprite5);
		stageNoSpriteList.Add (stageNoSprite6);
		stageNoSpriteList.Add (stageNoSprite7);
		stageNoSpriteList.Add (stageNoSprite8);
		stageNoSpriteList.Add (stageNoSprite9);

		//最大ステージ数EASY
		stageNoGameObjectList = new Dictionary<string,List < GameObject > >();
		// Order matters: the ones-digit object goes first and the ten-millions object last,
		// matching the right-to-left fill in dispMaxStageNo.
		List<GameObject> dispEasyGameObjectList = new List<GameObject>();
		dispEasyGameObjectList.Add(bestEASY1);
		dispEasyGameObjectList.Add(bestEASY10);
		dispEasyGameObjectList.Add(bestEASY100);
		dispEasyGameObjectList.Add(bestEASY1000);
		dispEasyGameObjectList.Add(bestEASY10000);
		dispEasyGameObjectList.Add(bestEASY100000);
		dispEasyGameObjectList.Add(bestEASY1000000);
		dispEasyGameObjectList.Add(bestEASY10000000);
		
		stageNoGameObjectList.Add("EASY",dispEasyGameObjectList);

		
		//最大ステージ数NORMAL
		List<GameObject> dispNormalGameObjectList= new List<GameObject>();
		dispNormalGameObjectList.Add(bestNORMAL1);
		dispNormalGameObjectList.Add(bestNORMAL10);
		dispNormalGameObjectList.Add(bestNORMAL100);
		dispNormalGameObjectList.Add(bestNORMAL1000);
		dispNormalGameObjectList.Add(bestNORMAL10000);
		dispNormalGameObjectList.Add(bestNORMAL100000);
		dispNormalGameObjectList.Add(bestNORMAL1000000);
		dispNormalGameObjectList.Add(bestNORMAL10000000);

		stageNoGameObjectList.Add("NORMAL",dispNormalGameObjectList);

		//最大ステージ数HARD
		List<GameObject> dispHardGameObjectList = new List<GameObject>();
		dispHardGameObjectList.Add(bestHARD1);
		dispHardGameObjectList.Add(bestHARD10);
		dispHardGameObjectList.Add(bestHARD100);
		dispHardGameObjectList.Add(bestHARD1000);
		dispHardGameObjectList.Add(bestHARD10000);
		dispHardGameObjectList.Add(bestHARD100000);
		dispHardGameObjectList.Add(bestHARD1000000);
		dispHardGameObjectList.Add(bestHARD10000000);

		stageNoGameObjectList.Add("HARD",dispHardGameObjectList);

		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so an unplayed difficulty
		// shows a single "0". stageMaxNo is reused as scratch for each level.
		stageMaxNo = PlayerPrefs.GetInt("StageEasyMaxNo");
		dispMaxStageNo("EASY",stageMaxNo);
		stageMaxNo = PlayerPrefs.GetInt("StageNormalMaxNo");
		dispMaxStageNo("NORMAL",stageMaxNo);
		stageMaxNo = PlayerPrefs.GetInt("StageHardMaxNo");
		dispMaxStageNo("HARD",stageMaxNo);



		//音の再生
		SingletonMonoBehaviour<SoundManager>.Instance.playBGM("TitleBGM");
	}
	
	
	void Update () {

		// timer goes back to 0 once it passes waitTime (0.01 s).
		timer += Time.deltaTime;
		if (timer > waitTime){
			timer = 0;
		}

		// Input is ignored while checkTouchEnd is handling a release.
		if (!touchWait){
			//touch情報取得
			touchFlag = false;
			touchStartFlag = false;
			touchEndFlag = false;
	
			if (Input.touchCount > 0){
				// Only the first touch is looked at; any other fingers are ignored.
				touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Began){
					touchNowFlag = true;
					fingerID = touch.fingerId;
					touchStartFlag = true;
				}
				if(touch.phase == TouchPhase.Moved){
					dragNowFlag = true;
					dragStartFlag = true;
				}
				if(touch.phase == TouchPhase.Ended){
					touchFlag = true;
					touchEndFlag = true;
					touchNowFlag = false;
					dragStartFlag = false;
					dragNowFlag = false;
					fingerID = -1;
				}
			}else{
				// With no finger down, all press state is reset. Clearing touchStartObjectName
				// means a later Ended that has no matching Began cannot match any button.
				touchNowFlag = false;
				dragStartFlag = false;
				dragNowFlag = false;
				fingerID = -1;
				touchStartObjectName = string.Empty;
			}
		
			//フラグチェック
			//touch開始
			if (touchStartFlag){
				checkTouchStart();
			}
			
			//touch終了
			if (touchEndFlag){
				checkTouchEnd();
			}

		}
		
	}

	/// <summary>
	/// Works out which Menu-layer collider the touch began on. The touch's screen x and y are
	/// combined with this object's screen depth and turned back into world space, so the point lies
	/// on the controller's plane.
	/// </summary>
	private void checkTouchStart(){
		//判定
		touchStartObjectName = string.Empty;
		
		//スクリーン座標
		screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		//タッチしているスクリーン座標取得
		tapPoint = new Vector3(touch.position.x,
		                       touch.position.y,
		                       screenSpace.z);
		
		//ワールド座標
		screenPoint = Camera.main.ScreenToWorldPoint(tapPoint);
		// Builds a single-bit mask for the "Menu" layer. For example, layer 8 gives 1 << 8 = 256,
		// so OverlapPoint ignores colliders on every other layer.
		layerNo = LayerMask.NameToLayer("Menu");
		layerMask = 1 << layerNo;
		//CheckPoint
		collision2d = Physics2D.OverlapPoint(screenPoint,layerMask);
		
		// A Collider2D converts to false when OverlapPoint found nothing, so touchStartObjectName
		// stays empty.
		if (collision2d){
			//check対象オブジェクトがあった場合の処理
			touchStartObjectName = collision2d.gameObject.name;
			
		}
		
	}

	/// <summary>
	/// Handles a release. The tap point is projected the same way as in checkTouchStart, and a
	/// button acts only when the collider under the release has the same name as the one recorded
	/// at Began.
	/// </summary>
	private void checkTouchEnd(){
		//待ち状態にする
		touchWait = true;
		
		//判定
		//スクリーン座標
		screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		//タッチしているスクリーン座標取得
		tapPoint = new Vector3(touch.position.x,
		                       touch.position.y,
		                       screenSpace.z);
		
		//ワールド座標
		screenPoint = Camera.main.ScreenToWorldPoint(tapPoint);
		layerNo = LayerMask.NameToLayer("Menu");
		layerMask = 1 << layerNo;
		//CheckPoint
		collision2d = Physics2D.OverlapPoint(screenPoint,layerMask);
		
		if (collision2d){
			//check対象オブジェクトがあった場合の処理
			
			//titleWindowの場合の動き
			if (titleWindow){
				switch (collision2d.gameObject.name) {
				case "StartButton":
					// WatchTutorial is 0 until the tutorial has been closed once, so a first Start
					// press opens the tutorial and later presses go straight to level select.
					// Setting titleWindow false also hides bg, header and footer through the
					// property setter.
					if (collision2d.gameObject.name == touchStartObjectName){
							//まずチュートリアルを見たフラグを確認して、見ていなければチュートリアルへ
							watchTutorial = PlayerPrefs.GetInt("WatchTutorial");
							if (watchTutorial == 0){
								titleWindow = false;
								tutorialWindow.SetActive (true);
							}else{
								titleWindow = false;
								levelSelectWindow.SetActive (true);
							}
							SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");

					}
					break;
				case "VolumeButton":
					if (collision2d.gameObject.name == touchStartObjectName){
						// The mute state is toggled first and then read back. That value picks the
						// animation and is saved as 1 or 0 under "SoundMute".
						SingletonMonoBehaviour<SoundManager>.Instance.muteToggleVolume();
						if (SingletonMonoBehaviour<SoundManager>.Instance.mute == true){
							volumeButton.GetComponent<Animator> ().Play("SoundOff");
							PlayerPrefs.SetInt("SoundMute",1);
							PlayerPrefs.Save();
						}else{
							volumeButton.GetComponent<Animator> ().Play("SoundOn");
							PlayerPrefs.SetInt("SoundMute",0);
							PlayerPrefs.Save();
						}
					}
					break;
				case "Lobi":
					if (collision2d.gameObject.name == touchStartObjectName){
						//SE再生
						SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");

						// Plays the click sound, then opens the chat view through NakamapUnity.
						NakamapUnity.NakamapChatView();
						
					}
					break;
				case "Twitter":
					if (collision2d.gameObject.name == touchStartObjectName){
						//SE再生
						SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");

						// Posts a fixed message through SocialConector; the Line case below posts
						// the same text.
						SocialConector.PostMessage( SocialConector.ServiceType.Twitter, "君は逃げ切ることが出来るか？ http://app.example/dl #スピード脱出");
						
					}
					break;
				case "Line":
					if (collision2d.gameObject.name == touchStartObjectName){
						//SE再生
						SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");

						SocialConector.PostMessage( SocialConector.ServiceType.Line, "君は逃げ切ることが出来るか？ http://app.example/dl #スピード脱出");
						
					}
					break;
				case "Ranking":
					if (collision2d.gameObject.name == touchStartObjectName){
						SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
						//nakamapが準備出来ているかどうかチェック
						if(NakamapUnity.NakamapIsReady()){
							NakamapUnity.NakamapOpenRanking();
						}else{
							//新規にサインインする場合の書き方（雛形からUnityObjectに対象のオブジェクト名を入れます）
							NakamapUnity.NakamapSignupWithBaseName(gameObject.name, "onCompleteRankingSignupHandler", "id_ranking_signup", "no name");
						}
					}
					break;
				default:
					break;
				}
			}else if (tutorialWindow.activeSelf){
				// Reached only when the title window is off and the tutorial window is active.
				// Tapping the tutorial itself closes it.
				switch (collision2d.gameObject.name) {
				case "TutorialWindow":
					if (collision2d.gameObject.name == touchStartObjectName){
						//チェックだけ付ける
						PlayerPrefs.SetInt("WatchTutorial",1);
						PlayerPrefs.Save();
						
						//チュートリアルを消す
						tutorialWindow.SetActive(false);
						levelSelectWindow.SetActive(true);
						SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
					}
					break;
			
				default:
					break;
				}
			}else {
				// Any other state counts as the level select window.
				switch (collision2d.gameObject.name) {

				case "EASYButton":
					if (collision2d.gameObject.name == touchStartObjectName){
						//アニメーション
						levelSelectButtonOFF();

						easyAnimeButton.GetComponent<Animator> ().Play("LevelSelectAnime");
						// Difficulty is stored on MainManager as 0 for EASY, 1 for NORMAL and 2
						// for HARD.
						SingletonMonoBehaviour<MainManager>.Instance.difficult = 0;
						gotoRoom();
						
					}
					break;
				case "NORMALButton":
					if (collision2d.gameObject.name == touchStartObjectName){
						//アニメーション
						levelSelectButtonOFF();
						normalAnimeButton.GetComponent<Animator> ().Play("LevelSelectAnime");
						SingletonMonoBehaviour<MainManager>.Instance.difficult = 1;
						gotoRoom();
					}
					
					break;
				case "HARDButton":
					if (collision2d.gameObject.name == touchStartObjectName){
						//アニメーション
						levelSelectButtonOFF();
						hardAnimeButton.GetComponent<Animator> ().Play("LevelSelectAnime");
						SingletonMonoBehaviour<MainManager>.Instance.difficult = 2;
						gotoRoom();
					}
					
					break;
				case "BackButton":
					if (collision2d.gameObject.name == touchStartObjectName){
					   //MAIN画面
						SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");

						levelSelectWindow.SetActive(false);
						// Setting titleWindow true shows bg, header and footer again.
						titleWindow = true;
					}
					
					break;
					
				default:
					break;
				}
				
			}
			
		}
		
		
		//待ちを解除
		touchWait = false;
		
		
	}
	
	/// <summary>
	/// Swaps all three difficulty buttons for their animated versions, whichever one was chosen, so
	/// only one choice can go through.
	/// </summary>
	private void levelSelectButtonOFF(){
		//全てのボタンを非アクティブに
		easyButton.SetActive(false);
		normalButton.SetActive(false);
		hardButton.SetActive(false);
		easyAnimeButton.SetActive(true);
		normalAnimeButton.SetActive(true);
		hardAnimeButton.SetActive(true);
		
	}
	
	//放課後へ
	private void gotoRoom(){
		
		//title画面のBGMを停止してBGMを破棄
		SingletonMonoBehaviour<SoundManager>.Instance.stopBGM("TitleBGM");
		SingletonMonoBehaviour<SoundManager>.Instance.removeBGM("TitleBGM");
		SingletonMonoBehaviour<SoundManager>.Instance.playSE("StartButtonSE");
		
		//移動コール
		iTween.MoveTo(gameObject, iTween.Hash("time",1.0f,"oncomplete","onSelectAnimationCompleteHandler","oncompletetarget",gameObject));

	}
	
	
	//画面移動コールバック
	private void onSelectAnimationCompleteHandler(){
		// Loads the scene named "Room" by name.
		Application.LoadLevel("Room");
	}
	
	
	
	//最大ステージ数表示
	private void dispMaxStageNo(string level,int no){
		// Fills the eight digit objects of one level from the right. Example: 305 becomes "305".
		// i=0 takes '5' for the ones object, i=1 takes '0', i=2 takes '3', and the objects for
		// i=3..7 are hidden.
		string maxStr = no.ToString ();
		
		//最大数は８桁
		if (maxStr.Length > 8) {
			// int values can have up to ten digits, but only eight digit objects exist, so
			// anything longer shows eight 9s.
			maxStr = "99999999";
		}
		
		int i;
		GameObject target;

		
		for (i=0; i<8; i++){
			
			// True while i < maxStr.Length, meaning a character exists at this position counted
			// from the right.
			if (maxStr.Length-1>=i){
				//表示
				//対象を表示
				//右利き
				target = stageNoGameObjectList[level][i];
				
				target.SetActive (true);
				// The index maxStr.Length-1-i reads the string from its last character backwards,
				// matching the ones-first order of the object list.
				switch (maxStr.Substring(maxStr.Length-1-i,1)){
				case "0":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[0];
					break;
				case "1":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[1];
					break;
				case "2":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[2];
					break;
				case "3":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[3];
					break;
				case "4":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[4];
					break;
				case "5":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[5];
					break;
				case "6":
					target.GetComponent<SpriteRenderer>().sprite= stageNoSpriteList[6];
					break;
				case "7":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[7];
					break;
				case "8":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[8];
					break;
				case "9":
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[9];
					break;
				default:
					// Any character that is not a digit, such as the minus sign of a negative
					// value, shows the 0 sprite.
					target.GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[0];
					break;
				}
				
			}else{
				//非表示
				stageNoGameObjectList[level][i].SetActive (false);
			}
			
		}
	}

	
	
	//ランキング送信結果コールバック
	private void NakamapSendRankingCallback(string message){
	}
	
	/// <summary>
	/// Runs after the signup started from the Ranking button. Each saved best above 0 is sent to
	/// its own board ("stageEasy", "stageNormal" or "stageHard"), so difficulties never played are
	/// skipped. Then the ranking view opens.
	/// </summary>
	private void onCompleteRankingSignupHandler(string message){
		//サインアップが終わったらランキング画面表示
		if(NakamapUnity.NakamapIsReady()){
			stageMaxNo = PlayerPrefs.GetInt("StageEasyMaxNo");
			if (stageMaxNo > 0){
				NakamapUnity.NakamapSendRanking(gameObject.name, "NakamapSendRankingCallback", "id", "stageEasy", stageMaxNo, false);
			}
			stageMaxNo = PlayerPrefs.GetInt("StageNormalMaxNo");
			if (stageMaxNo > 0){
				NakamapUnity.NakamapSendRanking(gameObject.name, "NakamapSendRankingCallback", "id", "stageNormal", stageMaxNo, false);
			}
			stageMaxNo = PlayerPrefs.GetInt("StageHardMaxNo");
			if (stageMaxNo > 0){
				NakamapUnity.NakamapSendRanking(gameObject.name, "NakamapSendRankingCallback", "id", "stageHard", stageMaxNo, false);
			}
			//常にランキング情報を更新
			NakamapUnity.NakamapOpenRanking();
		}
	}
	
	
	
	/// <summary>
	/// Getter returns the flag. The setter stores it and shows or hides bg, header and footer
	/// together to match, so every change of window state goes through here.
	/// </summary>
	private bool titleWindow{
		get{
			return titleWindowActiveFlag;
		}
		set{
			titleWindowActiveFlag = value;
			//表示ウィンドウ感情を反転
			if (titleWindowActiveFlag == true){
				bg.SetActive (true);
				header.SetActive (true);
				footer.SetActive (true);
			}else{
				bg.SetActive (false);
				header.SetActive (false);
				footer.SetActive (false);
			}
		}
	}
	
}
