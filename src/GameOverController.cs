/*
 * Runs the game-over screen. Start saves a new best stage for the current difficulty in
 * PlayerPrefs and submits it to the ranking SDK. It then lays out and scales the header, footer
 * and background, draws the reached stage from digit sprites, fades the screen in, queues an
 * interstitial ad and starts the game-over music. Update polls the first touch each frame, and
 * checkTouchEnd acts only when a press began and ended on the same collider in the Menu layer, so
 * sliding off a button cancels it. The buttons leave for other scenes, open ranking or chat views,
 * or post the result to Twitter or LINE.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameOverController : MonoBehaviour {
	public GameObject blackCover;
	public GameObject replayButton;
	public GameObject titleButton;
	public GameObject header;
	public GameObject footer;
	public GameObject bg;
	public GameObject gameOverTitle;
	public GameObject newRecord;
	public GameObject lobiText;

	public GUIText touchCountInfoGUIText;
	public GUIText touchInfoGUIText;
	public GUIText dragInfoGUIText;
	public GUIText touchNowInfoGUIText;
	public GUIText touchStartObjectInfoGUIText;
	public GUIText touchEndObjectInfoGUIText;

	/// <summary>
	/// Start gathers these ten digit sprites in value order into stageNoSpriteList, so a digit's
	/// value is its index.
	/// </summary>
	public Sprite stageNoSprite0;
	public Sprite stageNoSprite1;
	public Sprite stageNoSprite2;
	public Sprite stageNoSprite3;
	public Sprite stageNoSprite4;
	public Sprite stageNoSprite5;
	public Sprite stageNoSprite6;
	public Sprite stageNoSprite7;
	public Sprite stageNoSprite8;
	public Sprite stageNoSprite9;
	/// <summary>
	/// These are eight display slots, one digit each, ones digit first.
	/// </summary>
	public GameObject stageNo1;
	public GameObject stageNo10;
	public GameObject stageNo100;
	public GameObject stageNo1000;
	public GameObject stageNo10000;
	public GameObject stageNo100000;
	public GameObject stageNo1000000;
	public GameObject stageNo10000000;


	/// <summary>
	/// This is the same per-frame touch bookkeeping as TouchManager, kept local to this screen.
	/// </summary>
	private Touch touch;
	private bool touchFlag = false;
	private bool touchWait = false;
	private bool touchNowFlag = false;
	private bool dragStartFlag = false;
	private bool dragNowFlag = false;
	/// <summary>
	/// Holds the name of the Menu collider under the finger when the touch began, or empty.
	/// checkTouchEnd compares against it to confirm a real tap.
	/// </summary>
	private string touchStartObjectName = "";
	private bool touchStartFlag = false;
	private bool touchEndFlag = false;
	/// <summary>
	/// -1 means no finger is being tracked.
	/// </summary>
	private int fingerID = -1;
	
	private Vector3 screenSpace;
	private Vector3 tapPoint;
	private Vector2 screenPoint;
	private Collider2D collision2d;
	private RaycastHit2D hitObject;
	private int layerNo;
	private int layerMask;
	
	/// <summary>
	/// Start fills this with the best stage for the current difficulty.
	/// onCompleteRankingSignupHandler later reuses it as scratch while reading all three bests.
	/// </summary>
	private int stageMaxNo;
	private List<Sprite> stageNoSpriteList;
	private List<GameObject> stageNoGameObjectList;

	private Color alphaZero;

	// Use this for initialization
	
	void Start () {
		// difficult 0, 1 and 2 select the Easy, Normal and Hard keys. Any other value leaves
		// stageMaxNo at 0, and GetInt returns 0 for a missing key, so any positive stage then
		// counts as a record.
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 0) {
			this.stageMaxNo = PlayerPrefs.GetInt("StageEasyMaxNo");
		}
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 1) {
			this.stageMaxNo = PlayerPrefs.GetInt("StageNormalMaxNo");
		}
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 2) {
			this.stageMaxNo = PlayerPrefs.GetInt("StageHardMaxNo");
		}
		
		// The comparison is strictly greater, so equaling the best is not a record. Example: with
		// a stored best of 12, reaching stage 15 shows the badge, saves 15 and submits 15, while
		// reaching stage 12 hides the badge and changes nothing.
		if(SingletonMonoBehaviour<MainManager>.Instance.stageNo > this.stageMaxNo) {
			this.newRecord.SetActive(true);
			if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 0) {
				PlayerPrefs.SetInt("StageEasyMaxNo", SingletonMonoBehaviour<MainManager>.Instance.stageNo);
				// When the SDK is not ready, submission is skipped but the local best is still
				// saved. The signup flow in onCompleteRankingSignupHandler resends stored bests
				// later.
				if(NakamapUnity.NakamapIsReady()) {
					//==============================================================================
					// ランキング送信
					NakamapUnity.NakamapSendRanking(this.gameObject.name, "NakamapSendRankingCallback",
					                                "id", "stageEasy", SingletonMonoBehaviour<MainManager>.Instance.stageNo, false);
				}
			}
			if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 1) {
				PlayerPrefs.SetInt("StageNormalMaxNo", SingletonMonoBehaviour<MainManager>.Instance.stageNo);
				if(NakamapUnity.NakamapIsReady()) {
					//==============================================================================
					// ランキング送信
					NakamapUnity.NakamapSendRanking(this.gameObject.name, "NakamapSendRankingCallback",
					                                "id", "stageNormal", SingletonMonoBehaviour<MainManager>.Instance.stageNo, false);
				}
			}
			if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 2) {
				PlayerPrefs.SetInt("StageHardMaxNo", SingletonMonoBehaviour<MainManager>.Instance.stageNo);
				if(NakamapUnity.NakamapIsReady()) {
					//==============================================================================
					// ランキング送信
					NakamapUnity.NakamapSendRanking(this.gameObject.name, "NakamapSendRankingCallback",
					                                "id", "stageHard", SingletonMonoBehaviour<MainManager>.Instance.stageNo, false);
				}
			}
			// Flushes the new best to storage right away rather than waiting for a normal quit.
			PlayerPrefs.Save();
		} else {
			this.newRecord.SetActive(false);
		}

		// Screen.height / 2 is integer division. With a height of 1136 the header lands at y 568
		// and the footer at y -468, used directly as world coordinates.
		this.header.transform.position = new Vector3(0, Screen.height / 2, 0);
		this.footer.transform.position = new Vector3(0, -(Screen.height / 2) + 100, 0);

		// Both axes use the width factor, so the art keeps its aspect ratio while following screen
		// width.
		Vector3 orgScale = this.header.transform.localScale;
		orgScale.x = orgScale.x * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		orgScale.y = orgScale.y * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		this.header.transform.localScale = orgScale;
		
		orgScale = this.footer.transform.localScale;
		orgScale.x = orgScale.x * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		orgScale.y = orgScale.y * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		this.footer.transform.localScale = orgScale;

		orgScale = this.bg.transform.localScale;
		orgScale.x = orgScale.x * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		orgScale.y = orgScale.y * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		this.bg.transform.localScale = orgScale;

		this.stageNoSpriteList = new List<Sprite>();
		this.stageNoSpriteList.Add(this.stageNoSprite0);
		this.stageNoSpriteList.Add(this.stageNoSprite1);
		this.stageNoSpriteList.Add(this.stageNoSprite2);
		this.stageNoSpriteList.Add(this.stageNoSprite3);
		this.stageNoSpriteList.Add(this.stageNoSprite4);
		this.stageNoSpriteList.Add(this.stageNoSprite5);
		this.stageNoSpriteList.Add(this.stageNoSprite6);
		this.stageNoSpriteList.Add(this.stageNoSprite7);
		this.stageNoSpriteList.Add(this.stageNoSprite8);
		this.stageNoSpriteList.Add(this.stageNoSprite9);
		// Index 0 holds the ones digit, as the names say; dispStageNo fills these from the right.
		this.stageNoGameObjectList = new List<GameObject>();
		this.stageNoGameObjectList.Add(this.stageNo1);
		this.stageNoGameObjectList.Add(this.stageNo10);
		this.stageNoGameObjectList.Add(this.stageNo100);
		this.stageNoGameObjectList.Add(this.stageNo1000);
		this.stageNoGameObjectList.Add(this.stageNo10000);
		this.stageNoGameObjectList.Add(this.stageNo100000);
		this.stageNoGameObjectList.Add(this.stageNo1000000);
		this.stageNoGameObjectList.Add(this.stageNo10000000);

		// This call must come after both lists are built, because dispStageNo indexes them.
		this.dispStageNo();

		// The hint text is visible only while the SDK is not ready.
		if(NakamapUnity.NakamapIsReady()) {
			this.lobiText.SetActive(false);
		} else {
			this.lobiText.SetActive(true);
		}

		// The background and title start fully transparent so the tweens below can fade them in.
		this.alphaZero = new Color();
		this.alphaZero.r = 1.0f;
		this.alphaZero.g = 1.0f;
		this.alphaZero.b = 1.0f;
		this.alphaZero.a = 0.0f;
		this.bg.GetComponent<SpriteRenderer>().material.color = this.alphaZero;
		this.gameOverTitle.GetComponent<SpriteRenderer>().material.color = this.alphaZero;

		this.bg.SetActive(true);
		this.gameOverTitle.SetActive(true);
		// The timeline runs like this: the background fades in from 0 to 1 s, the title from 1 to
		// 2 s, and at 2 s the tween on bg completes and calls dispIMobileInterstitialAd by name on
		// this object.
		iTween.ColorTo(this.bg, iTween.Hash("a",1, "time",1f, "easetype", iTween.EaseType.easeOutSine));
		iTween.ColorTo(this.gameOverTitle, iTween.Hash("a",1, "delay", 1.0f, "time",1f, "easetype", iTween.EaseType.easeOutSine));
		iTween.MoveTo(this.bg, iTween.Hash("time",2f, "oncomplete","dispIMobileInterstitialAd", "oncompletetarget", this.gameObject));

		// ==========================
		// BGM用意
		SingletonMonoBehaviour<SoundManager>.Instance.addBGM("BGM/st008", "GameOverBGM");
		// BGM演奏開始
		SingletonMonoBehaviour<SoundManager>.Instance.playBGM("GameOverBGM");
	}
	
	/// <summary>
	/// Only touch 0 is read, and a touch in the Stationary phase changes no flags. The start and
	/// end flags last a single frame, so checkTouchStart and checkTouchEnd each run once per press.
	/// A canceled touch never sets the end flag, so no tap fires, and its state is cleared once no
	/// fingers remain.
	/// </summary>
	void Update () {
		if(this.touchWait == false) {
			this.touchFlag = false;
			this.touchStartFlag = false;
			this.touchEndFlag = false;
			if (Input.touchCount > 0) {
				this.touch = Input.GetTouch(0);
				if (this.touch.phase == TouchPhase.Began) {
					this.touchNowFlag = true;
					this.fingerID = this.touch.fingerId;
					this.touchStartFlag = true;
				}
				if (this.touch.phase == TouchPhase.Moved) {
					this.dragNowFlag = true;
					this.dragStartFlag = true;
				}
				if (this.touch.phase == TouchPhase.Ended) {
					this.touchFlag = true;
					this.touchEndFlag = true;
					this.touchNowFlag = false;
					this.dragStartFlag = false;
					this.dragNowFlag = false;
					this.fingerID = -1;
				}
			} else {
				this.touchNowFlag = false;
				this.dragStartFlag = false;
				this.dragNowFlag = false;
				this.fingerID = -1;
				this.touchStartObjectName = "";
			}
			
			if(this.touchStartFlag) {
				this.checkTouchStart();
			}
			if(this.touchEndFlag) {
				this.checkTouchEnd();
			}
		}
	}
	
	/// <summary>
	/// Projects the touch onto the world plane at this object's camera depth, then asks Physics2D
	/// for a Menu-layer collider at that point. It stores that collider's name, or leaves the name
	/// empty when nothing is hit.
	/// </summary>
	private void checkTouchStart() {
		this.touchStartObjectName = "";
		this.screenSpace = Camera.main.WorldToScreenPoint(this.transform.position);
		this.tapPoint = new Vector3(this.touch.position.x, 
		                            this.touch.position.y, 
		                            this.screenSpace.z);
		// Assigning to a Vector2 drops z, which a 2D overlap test does not use.
		this.screenPoint = Camera.main.ScreenToWorldPoint(tapPoint);
		//OverlapPointを使用し、クリック位置にオブジェクトがあるかを確認
		//※名前は、OverlapPointだが、クリック箇所にそのオブジェクトが存在するか確認している。
		//※そのため戻り値も、Collider2Dになります。
		this.layerNo = LayerMask.NameToLayer("Menu");
		// Turns the layer index into a one-bit mask; for example, layer 8 gives 256.
		this.layerMask = 1 << this.layerNo;
		this.collision2d = Physics2D.OverlapPoint(screenPoint,layerMask);
		
		if(this.collision2d) {
			this.touchStartObjectName = collision2d.gameObject.name;
		}
	}
	
	private void checkTouchEnd() {
		// While this flag is set, Update skips polling. It is cleared again at the end of this
		// method.
		this.touchWait = true;
		this.screenSpace = Camera.main.WorldToScreenPoint(this.transform.position);
		this.tapPoint = new Vector3(this.touch.position.x, 
		                            this.touch.position.y,
		                            this.screenSpace.z);
		this.screenPoint = Camera.main.ScreenToWorldPoint(tapPoint);
		//OverlapPointを使用し、クリック位置にオブジェクトがあるかを確認
		//※名前は、OverlapPointだが、クリック箇所にそのオブジェクトが存在するか確認している。
		//※そのため戻り値も、Collider2Dになります。
		this.layerNo = LayerMask.NameToLayer("Menu");
		this.layerMask = 1 << this.layerNo;
		this.collision2d = Physics2D.OverlapPoint(screenPoint,layerMask);
		if(this.collision2d) {
			// Each case acts only if the touch also started on that same object, so a press that
			// starts on one button and ends on another does nothing.
			switch(collision2d.gameObject.name) {
			case "ReplayButton":
				if(collision2d.gameObject.name == this.touchStartObjectName) {
					SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
					// Before leaving, this stops this object's tweens (including the pending ad
					// callback), hides both buttons and releases the game-over music, then loads
					// the next scene.
					iTween.Stop(this.gameObject);
					this.replayButton.SetActive(false);
					this.titleButton.SetActive(false);
					// BGM停止
					SingletonMonoBehaviour<SoundManager>.Instance.stopBGM("GameOverBGM");
					// BGM削除
					SingletonMonoBehaviour<SoundManager>.Instance.removeBGM("GameOverBGM");
					Application.LoadLevel("Room");
				}
				break;
				
			case "TitleButton":
				if(collision2d.gameObject.name == this.touchStartObjectName) {
					SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
					iTween.Stop(this.gameObject);
					this.replayButton.SetActive(false);
					this.titleButton.SetActive(false);
					// BGM停止
					SingletonMonoBehaviour<SoundManager>.Instance.stopBGM("GameOverBGM");
					// BGM削除
					SingletonMonoBehaviour<SoundManager>.Instance.removeBGM("GameOverBGM");
					Application.LoadLevel("Title");
				}
				break;
			// If the SDK is not ready, a signup starts instead, and onCompleteRankingSignupHandler
			// opens the ranking once signup completes.
			case "Ranking":
				if(collision2d.gameObject.name == this.touchStartObjectName) {
					SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
					if(NakamapUnity.NakamapIsReady()) {
						NakamapUnity.NakamapOpenRanking();
					} else {
						NakamapUnity.NakamapSignupWithBaseName(this.gameObject.name, "onCompleteRankingSignupHandler",
						                                       "id_ranking_signup", "no name");
					}
				}
				break;
			case "Lobi":
				if(collision2d.gameObject.name == this.touchStartObjectName) {
					SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
					NakamapUnity.NakamapChatView();
				}
				break;
			case "Twitter":
				if(collision2d.gameObject.name == this.touchStartObjectName) {
					SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
					// The message embeds the reached stage number as text.
					SocialConector.PostMessage(SocialConector.ServiceType.Twitter, "スピード脱出 " + SingletonMonoBehaviour<MainManager>.Instance.stageNo.ToString() + "面到達！ http://speed-escape.example/ #スピード脱出");
				}
				break;
			case "Line":
				if(collision2d.gameObject.name == this.touchStartObjectName) {
					SingletonMonoBehaviour<SoundManager>.Instance.playSE("ButtonClickSE");
					SocialConector.PostMessage(SocialConector.ServiceType.Line, "スピード脱出 " + SingletonMonoBehaviour<MainManager>.Instance.stageNo.ToString() + "面到達！ http://speed-escape.example/ #スピード脱出");
				}
				break;
			}
		}
		this.touchWait = false;
	}
	
	/// <summary>
	/// Slot i shows the character at index Length - 1 - i, so it reads the string from its right
	/// end.
	/// </summary>
	private void dispStageNo() {
		// Over eight digits, 99999999 is shown instead. For example, 123 lights slots 0 to 2 as 3,
		// 2, 1 and hides slots 3 to 7.
		String stageNoString = SingletonMonoBehaviour<MainManager>.Instance.stageNo.ToString();
		if(stageNoString.Length > 8) {
			stageNoString = "99999999";
		}
		for(int i = 0; i < 8; i++) {
			if(stageNoString.Length - 1 >= i) {
				this.stageNoGameObjectList[i].SetActive(true);
				switch(stageNoString.Substring(stageNoString.Length - 1 - i, 1))
				{
				case "0":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[0];
					break;
				case "1":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[1];
					break;
				case "2":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[2];
					break;
				case "3":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[3];
					break;
				case "4":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[4];
					break;
				case "5":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[5];
					break;
				case "6":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[6];
					break;
				case "7":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[7];
					break;
				case "8":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[8];
					break;
				case "9":
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[9];
					break;
				// Any non-digit character, such as the minus sign of a negative stage number, is
				// drawn as 0.
				default:
					this.stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = this.stageNoSpriteList[0];
					break;
				}
			} else {
				this.stageNoGameObjectList[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// This runs as the oncomplete target of the two-second bg tween in Start.
	/// </summary>
	private void dispIMobileInterstitialAd() {
		SingletonMonoBehaviour<IMobileInterstitialAdController>.Instance.show();
	}

	//==============================================================================
	// ランキング送信結果コールバック
	private void NakamapSendRankingCallback(string message) {
	}
	
	//==============================================================================
	private void onCompleteRankingSignupHandler(string message) {
		// If the SDK is ready after signup, this sends every stored best above 0 for all three
		// difficulties and then opens the ranking view; otherwise it does nothing. It overwrites
		// stageMaxNo, which Start no longer needs.
		if( NakamapUnity.NakamapIsReady() ) {
			//----------------------------------------------------------
			// いずれかのランキングに記録を送信する
			
			// Easy
			this.stageMaxNo = PlayerPrefs.GetInt("StageEasyMaxNo");
			if(this.stageMaxNo > 0) {
				NakamapUnity.NakamapSendRanking(this.gameObject.name, "NakamapSendRankingCallback",
				                                "id", "stageEasy", this.stageMaxNo, false);
			}
			
			// Normal
			this.stageMaxNo = PlayerPrefs.GetInt("StageNormalMaxNo");
			if(this.stageMaxNo > 0) {
				NakamapUnity.NakamapSendRanking(this.gameObject.name, "NakamapSendRankingCallback",
				                                "id", "stageNormal", this.stageMaxNo, false);
			}
			
			// Hard
			this.stageMaxNo = PlayerPrefs.GetInt("StageHardMaxNo");
			if(this.stageMaxNo > 0) {
				NakamapUnity.NakamapSendRanking(this.gameObject.name, "NakamapSendRankingCallback",
				                                "id", "stageHard", this.stageMaxNo, false);
			}
			
			// ランキングのビューを表示
			NakamapUnity.NakamapOpenRanking();
		}
	}
}
