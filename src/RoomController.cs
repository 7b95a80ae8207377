/*
 * Runs one round of a left-or-right passage choice game. Start reads the difficulty from
 * MainManager, builds the passage and obstacle tables, scales the on-screen pieces by the shared
 * zoom factor, draws the first pair of passages and begins a three-second countdown that is
 * chained through iTween callbacks. Update counts down the per-stage timer and turns taps into
 * checkTouchStart and checkTouchEnd calls; the touchWait and pause flags gate both. A correct tap
 * runs setNextStage, which plays a zoom of the old passages, draws new ones with dispExit and
 * raises the stage count. A wrong tap goes to Miss and an expired timer goes to timeUP. Both of
 * those run gameOverInit and, two seconds later, load the GameOver scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Its own GameObject is the target of the iTween delay tweens that drive the countdown, the
/// banners and the game-over timing. Its transform position also fixes the screen depth used when
/// taps are converted to world points.
/// </summary>
public class RoomController : MonoBehaviour
{
	/// <summary>
	/// Shown during the opening countdown and again at game over. Hidden only by startCountDown0.
	/// </summary>
	public GameObject blackCover;					// 黒背景

	/// <summary>
	/// Both select buttons are hit-tested on the Exit layer by GameObject name, not by reference.
	/// checkTouchStart relies on the names SelectButtonL and SelectButtonR.
	/// </summary>
	public GameObject selectButtonL;				// 選択ボタンL
	public GameObject selectButtonR;				// 選択ボタンR
	/// <summary>
	/// Its Animator plays the SoundOn or SoundOff state to match SoundManager's mute flag, both at
	/// start and after each toggle.
	/// </summary>
	public GameObject volumeButton;					// ボリュームボタン

	/// <summary>
	/// Parent of the copy of the passages that zooms and fades when a stage is cleared. The five
	/// objects below are its parts, and setAnimationExit refreshes their sprites.
	/// </summary>
	public GameObject animationExit;				// 通路訪れるアニメ用親
	public GameObject animationExitL;				// 通路訪れるアニメ用の左通路
	public GameObject animationExitR;				// 通路訪れるアニメ用の右通路
	public GameObject animationExitBG;				// 通路訪れるアニメ用の背景
	public GameObject animationObjectL;				// 通路訪れるアニメ用の左障害物
	public GameObject animationObjectR;				// 通路訪れるアニメ用の右障害物

	public GameObject backExit;						// 背景の通路

	public GameObject exitL;						// 選択肢用の左通路
	public GameObject exitR;						// 選択肢用の右通路
	public GameObject objectL;						// 選択肢用の左障害物
	public GameObject objectR;						// 選択肢用の右障害物

	public GameObject countDown3;					// カウントダウン用の3
	public GameObject countDown2;					// カウントダウン用の2
	public GameObject countDown1;					// カウントダウン用の1

	public GameObject angelExitL;					// 左△
	public GameObject angelExitR;					// 右△

	public GameObject linework;						// 中央の四角い線

	public GameObject timeUPSprite;					// TimeUPの文字
	public GameObject speedUPSprite;				// SpeedUPの文字

	/// <summary>
	/// The crosses that Miss shows on the side the player wrongly chose.
	/// </summary>
	public GameObject batsuL;						// 左のばつ
	public GameObject batsuR;						// 右のばつ
	
	public Sprite barricade;						// スプライト バリケード
	public Sprite exit;								// スプライト 出口
	public Sprite keepout;							// スプライト 立入禁止
	public Sprite no_exit;							// スプライト 行き止まり
	public Sprite arch;								// スプライト アーチ
	public Sprite arch_wall;						// スプライト 崩れそうなアーチ
	public Sprite cave;								// スプライト 洞窟
	public Sprite cave_rubble;						// スプライト 崩れそうな洞窟
	public Sprite door;								// スプライト ドア
	public Sprite door_barricade;					// スプライト 鍵のかかったドア

	public Sprite time0L;							// スプライト 時間秒
	public Sprite time1L;							// スプライト 時間秒
	public Sprite time2L;							// スプライト 時間秒
	public Sprite time3L;							// スプライト 時間秒
	public Sprite time4L;							// スプライト 時間秒
	public Sprite time5L;							// スプライト 時間秒
	public Sprite time6L;							// スプライト 時間秒
	public Sprite time7L;							// スプライト 時間秒
	public Sprite time8L;							// スプライト 時間秒
	public Sprite time9L;							// スプライト 時間秒
	
	public Sprite time0S;							// スプライト 時間秒以下
	public Sprite time1S;							// スプライト 時間秒以下
	public Sprite time2S;							// スプライト 時間秒以下
	public Sprite time3S;							// スプライト 時間秒以下
	public Sprite time4S;							// スプライト 時間秒以下
	public Sprite time5S;							// スプライト 時間秒以下
	public Sprite time6S;							// スプライト 時間秒以下
	public Sprite time7S;							// スプライト 時間秒以下
	public Sprite time8S;							// スプライト 時間秒以下
	public Sprite time9S;							// スプライト 時間秒以下
	
	/// <summary>
	/// Digit renderers for the timer, as assigned in dispTimeLeft: time1 shows the last
	/// whole-second digit, timeMS10 the tenths digit and timeMS100 the hundredths digit.
	/// </summary>
	public GameObject time1;						// スプライト 時間秒
	public GameObject timeMS100;					// スプライト 時間秒以下
	public GameObject timeMS10;						// スプライト 時間秒以下
	
	public Sprite stageNoSprite0;					// スプライト ステージ数0
	public Sprite stageNoSprite1;					// スプライト ステージ数1
	public Sprite stageNoSprite2;					// スプライト ステージ数2
	public Sprite stageNoSprite3;					// スプライト ステージ数3
	public Sprite stageNoSprite4;					// スプライト ステージ数4
	public Sprite stageNoSprite5;					// スプライト ステージ数5
	public Sprite stageNoSprite6;					// スプライト ステージ数6
	public Sprite stageNoSprite7;					// スプライト ステージ数7
	public Sprite stageNoSprite8;					// スプライト ステージ数8
	public Sprite stageNoSprite9;					// スプライト ステージ数9
	
	/// <summary>
	/// Digit renderers for the stage count, ones digit first. Start adds them to
	/// stageNoGameObjectList in this order, so index i shows the i-th digit from the right.
	/// </summary>
	public GameObject stageNo1;						// スプライト ステージ数
	public GameObject stageNo10;					// スプライト ステージ数
	public GameObject stageNo100;					// スプライト ステージ数
	public GameObject stageNo1000;					// スプライト ステージ数
	public GameObject stageNo10000;					// スプライト ステージ数
	public GameObject stageNo100000;				// スプライト ステージ数
	public GameObject stageNo1000000;				// スプライト ステージ数
	public GameObject stageNo10000000;				// スプライト ステージ数

	public GameObject header;						// ヘッダー
	public GameObject footer;						// フッター
	
	public GUIText timeLeftGUIText;					// 残り時間デバッグ表示用GUIText
	public GUIText stageNoGUIText;					// ステージ数デバッグ表示用GUIText
	public GUIText leftExitInfoGUIText;				// 左通路デバッグ表示用GUIText
	public GUIText rightExitInfoGUIText;			// 右通路デバッグ表示用GUIText
	public GUIText touchCountInfoGUIText;			// タッチ数デバッグ表示用GUIText
	public GUIText touchInfoGUIText;				// タッチ終了デバッグ表示用GUIText
	public GUIText dragInfoGUIText;					// ドラッグ中デバッグ表示用GUIText
	public GUIText touchNowInfoGUIText;				// タッチフェイズNowデバッグ表示用GUIText
	public GUIText touchStartObjectInfoGUIText;		// タッチオブジェクト開始デバッグ表示用GUIText
	public GUIText touchEndObjectInfoGUIText;		// タッチオブジェクト終了デバッグ表示用GUIText
	public GUIText touchWaitInfoGUIText;			// タッチウエイトデバッグ表示用GUIText

	// タッチ系
	private Touch				touch;						// タッチ情報
	private bool				touchFlag; 					// タッチ
	/// <summary>
	/// While true, Update skips all touch reading. It is set during the countdown, while a tap is
	/// handled and at game over. It is cleared by startCountDown0, onZoomAnimationComplete and the
	/// end of each tap handler.
	/// </summary>
	private bool				touchWait; 					// タッチ待ち時間
	private bool				touchNowFlag;				// タッチ処理中
	private bool				dragStartFlag;				// ドラッグ開始
	private bool				dragNowFlag;				// ドラッグ中
	private bool				touchStartFlag;				// タッチ開始
	private bool				touchEndFlag;				// タッチ解除
	/// <summary>
	/// Name of the Menu-layer object under the finger when the touch began. checkTouchEnd acts only
	/// when the release lands on the same object, and Update clears the name whenever no finger is
	/// down.
	/// </summary>
	private string				touchStartObjectName = string.Empty;	// タッチ開始オブジェクト
	private int					fingerID = -1;				// 指ID

	private Vector3 				screenSpace;			// スクリーンスペース定義用
	private Vector3 				tapPoint;				// タップポイント
	private Vector2 				screenPoint;			// スクリーンポイント
	private Collider2D 				collision2d;			// コリジョン2D
	private RaycastHit2D 			hitObject;				// ヒット関係のオブジェクト
	private int						layerNo;				// レイヤー番号
	private int						layerMask;				// レイヤーマスク
	
	/// <summary>
	/// Update lets timer collect frame time and touches the stage timer only once timer exceeds
	/// this value. It then subtracts the whole collected amount, so no time is dropped. At 60 fps
	/// each frame of about 0.0167 s passes the threshold on its own.
	/// </summary>
	private float 				waitTime = 0.01f;			// 何秒に1度実行するか
	private float 				timer;						// タイマー
	/// <summary>
	/// Seconds left in the current stage. dispExit reloads it from stageTimeLimit, and Update
	/// counts it down and clamps it at 0.
	/// </summary>
	private float 				stageTimer;					// 何秒でゲームオーバー
	
	/// <summary>
	/// Time allowed per stage. Start picks 3, 2 or 1 second by difficulty, and setNextStage lowers
	/// it further on difficulty 2.
	/// </summary>
	private float				stageTimeLimit = 3f;		// ステージの制限時間
	
	/// <summary>
	/// Chosen at random by dispExit and compared with the tapped button's side in checkTouchStart.
	/// </summary>
	private int					exitDirection;				// 通路の方向（0なら左選択、1なら右選択）
	private int					selectDirection;			// 入力の方向（0なら左選択、1なら右選択）
	
	/// <summary>
	/// Set in Start and gameOverInit and cleared only by startCountDown0. While it is true, the
	/// stage timer stands still and Exit-layer taps are ignored.
	/// </summary>
	private bool				pause;						// 一時停止状態 true なら停止
	/// <summary>
	/// While true, Update stops counting down, so the 0.4 s zoom transition does not eat into the
	/// next stage's time.
	/// </summary>
	private bool				stageClearFlag;				// ステージクリアの遷移中 トランジション狙いで作成した

	private bool				gameOverFlag;				// ゲームオーバーかどうか
	
	private List<Sprite>		stageNoSpriteList;			// ステージ数のスプライトリスト
	private List<GameObject>	stageNoGameObjectList;		// ステージ数のゲームオブジェクトリスト
	
	private Dictionary<string,Sprite>			obstacleSpriteList;			//障害物のスプライトリスト辞書
	private Dictionary<string,Sprite>			passageSpriteList;			//通路のスプライトリスト辞書
	
	/// <summary>
	/// Each entry is a passage key followed by an obstacle key, with an empty obstacle key meaning
	/// no obstacle. Every key must exist in passageSpriteList or obstacleSpriteList, or the
	/// dictionary lookups in dispExit throw.
	/// </summary>
	private List<List<string>>			exitOKList;					//通路候補リスト（正しい方）
	private List<List<string>>			exitNGList;					//通路候補リスト（間違い方）
	
	/// <summary>
	/// Each entry holds an index into exitOKList followed by an index into exitNGList. The
	/// right-answer list stores the same pairs in flipped order, with the NG index first.
	/// </summary>
	private List<List<int>>				exitPairLeftList;			//通路のペアリスト（左が正解）
	private List<List<int>>				exitPairRightList;			//通路のペアリスト（右が正解）
	
	private Sprite				nextObstacleLSprite;			//次通路の障害物左スプライト
	private Sprite				nextObstacleRSprite;			//次通路の障害物右スプライト
	private Sprite				nextPassageLSprite;				//次通路の左スプライト
	private Sprite				nextPassageRSprite;				//次通路の右スプライト
	
	/// <summary>
	/// Kept alongside the sprites because an empty name means no obstacle. setAnimationExit tests
	/// these names rather than the sprite fields, which keep their old value when a side has no
	/// obstacle.
	/// </summary>
	private string				nextObstacleLName;				//次通路の障害物左名
	private string				nextObstacleRName;				//次通路の障害物右名
	
	/// <summary>
	/// Cross scale after the screen zoom factor. Miss shrinks the cross down to these values.
	/// </summary>
	private float				initBatsuScaleLX;				//左のばつの初期スケールの値Ｘ
	private float				initBatsuScaleLY;				//左のばつの初期スケールの値Ｙ
	private float				initBatsuScaleRX;				//右のばつの初期スケールの値Ｘ
	private float				initBatsuScaleRY;				//右のばつの初期スケールの値Ｙ
	
	/// <summary>
	/// Animation passage scale after the zoom factor. setAnimationExit restores it after each
	/// transition, and setNextStage uses it as the base for the 5x zoom.
	/// </summary>
	private Vector3				animationExitDefaultScale;		//アニメーション用通路のデフォルトスケール

	private bool				speedUpFlag;					//スピードアップ中
	
	private Color				alphaZero;						//アルファ0
	
	// Use this for initialization
	void Start ()
	{
		pause = true;					// 停止
		touchWait = true;				// トランジション中はタッチを受け付けないので、タッチウェイトをかける

		// 最初はカバーはやる
		blackCover.SetActive(true);

		// Resets the shared stage counter so the round starts from 0. dispStageNo reads it back
		// from MainManager.
		SingletonMonoBehaviour<MainManager>.Instance.stageNo = 0;	// ステージ数の初期化

		// ステージの制限時間の初期化
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 0)
		{
			// A difficulty other than 0, 1 or 2 matches none of these checks and keeps the
			// 3-second field default.
			stageTimeLimit = 3f;
		}
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 1)
		{
			stageTimeLimit = 2f;
		}
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 2)
		{
			stageTimeLimit = 1f;
		}
		
		// 障害物スプライト辞書
		obstacleSpriteList = new Dictionary<string, Sprite>();
		// Obstacle keys, as used in the second slot of each candidate entry.
		obstacleSpriteList.Add("barricade", barricade);
		obstacleSpriteList.Add("exit", exit);
		obstacleSpriteList.Add("keepout", keepout);
		obstacleSpriteList.Add("no_exit", no_exit);
		
		// 通路スプライト辞書
		passageSpriteList = new Dictionary<string, Sprite>();
		// Passage keys, as used in the first slot of each candidate entry.
		passageSpriteList.Add("arch", arch);
		passageSpriteList.Add("arch_wall", arch_wall);
		passageSpriteList.Add("cave", cave);
		passageSpriteList.Add("cave_rubble", cave_rubble);
		passageSpriteList.Add("door", door);
		passageSpriteList.Add("door_barricade", door_barricade);
		
		// 通路候補リスト作成（正解用）
		exitOKList = new List<List<string>>();
		// Correct candidates. Difficulty 0 gets only the three bare passages (3 entries).
		// Difficulties 1 and 2 add the same passages with an exit obstacle, for 6 entries.
		exitOKList.Add(new List<string>() { "arch", string.Empty});		// L(normalのみ)
		exitOKList.Add(new List<string>() { "cave", string.Empty});		// L(normalのみ)
		exitOKList.Add(new List<string>() { "door", string.Empty});		// 完全通路のみ（左で正解のとき）
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 1 || SingletonMonoBehaviour<MainManager>.Instance.difficult == 2)
		{
			exitOKList.Add(new List<string>() { "arch", "exit"});			// L(harder)
			exitOKList.Add(new List<string>() { "cave", "exit"});			// L(harder)
			exitOKList.Add(new List<string>() { "door", "exit"});			// L(harder)
		}
		
		// 通路候補リスト作成（外れ用）
		exitNGList = new List<List<string>>();
		// The wrong candidates grow with difficulty: 2 entries at 0, 9 at 1, and 21 at 2, since
		// difficulty 2 passes both added blocks.
		exitNGList.Add(new List<string>() { "cave_rubble", string.Empty});		// R(normalのみ)
		exitNGList.Add(new List<string>() { "door_barricade", string.Empty});	// R(normalのみ)
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 1 || SingletonMonoBehaviour<MainManager>.Instance.difficult == 2)
		{
			exitNGList.Add(new List<string>() { "arch_wall", string.Empty});		// R(harder)
			exitNGList.Add(new List<string>() { "arch_wall", "barricade"});			// R(harder)
			exitNGList.Add(new List<string>() { "cave_rubble", "barricade"});		// R(harder)
			exitNGList.Add(new List<string>() { "arch_wall", "keepout"});			// R(harder)
			exitNGList.Add(new List<string>() { "cave_rubble", "keepout"});			// R(harder)
			exitNGList.Add(new List<string>() { "arch_wall", "no_exit"});			// R(harder)
			exitNGList.Add(new List<string>() { "cave_rubble", "no_exit"});			// R(harder)
		}
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 2)
		{
			exitNGList.Add(new List<string>() { "arch_wall", "exit"});				// R(hardest)
			exitNGList.Add(new List<string>() { "cave_rubble", "exit"});			// R(hardest)
			exitNGList.Add(new List<string>() { "door_barricade", "exit"});			// R(hardest)
			exitNGList.Add(new List<string>() { "arch", "barricade"});				// R(hardest)
			exitNGList.Add(new List<string>() { "cave", "barricade"});				// R(hardest)
			exitNGList.Add(new List<string>() { "door", "barricade"});				// R(hardest)
			exitNGList.Add(new List<string>() { "arch", "keepout"});				// R(hardest)
			exitNGList.Add(new List<string>() { "cave", "keepout"});				// R(hardest)
			exitNGList.Add(new List<string>() { "door", "keepout"});				// R(hardest)
			exitNGList.Add(new List<string>() { "arch", "no_exit"});				// R(hardest)
			exitNGList.Add(new List<string>() { "cave", "no_exit"});				// R(hardest)
			exitNGList.Add(new List<string>() { "door", "no_exit"});				// R(hardest)
		}
	
		// 通路ペアリスト作成
		exitPairLeftList = new List<List<int>>();					// 左の通路のペアリスト（左が正解）
		// Pairs every correct entry with every wrong entry, so the count is OK times NG: 3×2 = 6
		// at difficulty 0, 6×9 = 54 at 1 and 6×21 = 126 at 2.
		for(int i=0; i<exitOKList.Count; i++)							// 左から選択して正解のリスト作成
		{
			for(int j=0; j<exitNGList.Count; j++)						// 左から選択して正解のリストに右から選択の外れ選択肢をペアで作成
			{
				exitPairLeftList.Add(new List<int>() { i, j});			// [OK],[NG]のペアにしてリストに追加
			}
		}
		exitPairRightList = new List<List<int>>();					// 右の通路のペアリスト（右が正解）
		// Builds the same product of pairs but stores the NG index first. dispExit relies on this
		// order when it reads the right-answer list.
		for(int j=0; j<exitNGList.Count; j++)							// 右から選択して外れのリスト作成
		{
			for(int i=0; i<exitOKList.Count; i++)						// 右から選択して外れのリストに左から選択の正解選択肢をペアで作成
			{
				exitPairRightList.Add(new List<int>() { j, i});			// [NG],[OK]のペアにしてリストに追加
			}
		}

		// ステージナンバースプライトリストを作成
		stageNoSpriteList = new List<Sprite>();
		// The list index equals the digit, so dispStageNo can use stageNoSpriteList[d] for digit
		// d.
		stageNoSpriteList.Add(stageNoSprite0);
		stageNoSpriteList.Add(stageNoSprite1);
		stageNoSpriteList.Add(stageNoSprite2);
		stageNoSpriteList.Add(stageNoSprite3);
		stageNoSpriteList.Add(stageNoSprite4);
		stageNoSpriteList.Add(stageNoSprite5);
		stageNoSpriteList.Add(stageNoSprite6);
		stageNoSpriteList.Add(stageNoSprite7);
		stageNoSpriteList.Add(stageNoSprite8);
		stageNoSpriteList.Add(stageNoSprite9);
		
		// ステージナンバーゲームオブジェクトリストを作成
		stageNoGameObjectList = new List<GameObject>();
		// Ones digit first. dispStageNo fills index i from the i-th character counted from the
		// right end of the number string.
		stageNoGameObjectList.Add(stageNo1);
		stageNoGameObjectList.Add(stageNo10);
		stageNoGameObjectList.Add(stageNo100);
		stageNoGameObjectList.Add(stageNo1000);
		stageNoGameObjectList.Add(stageNo10000);
		stageNoGameObjectList.Add(stageNo100000);
		stageNoGameObjectList.Add(stageNo1000000);
		stageNoGameObjectList.Add(stageNo10000000);

		// ヘッダーの位置調整
		header.transform.position = new Vector3(0,Screen.height / 2, 0);
		
		// フッターの位置調整
		footer.transform.position = new Vector3(0,-(Screen.height / 2) + 100, 0);
		
		// 矢示の位置調整
		angelExitL.transform.position = new Vector3(-340 * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, 0, 0);
		// Positions are design-space offsets multiplied by screenZoomScaleWidth, so the layout
		// keeps its proportions on screens of different width.
		angelExitR.transform.position = new Vector3(40 * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, 0, 0);
		
		// タイムアップの位置調整
		timeUPSprite.transform.position = new Vector3( -3 * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, 161.5f * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth ,0);
		
		// スピードアップの位置調整
		speedUPSprite.transform.position = new Vector3( -107 * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth,  121 * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, 0);
		
		// バッツの位置調整
		batsuL.transform.position = new Vector3( -169.5f * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, -0.5f * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, 0);
		batsuR.transform.position = new Vector3( 170.5f * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, -0.5f * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth, 0);
		
		// ヘッダーのスケール調整
		Vector3 tmpScale = header.transform.localScale;
		// Each scale block multiplies x and y by the same zoom factor and leaves z alone, so the
		// aspect ratio is kept.
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		header.transform.localScale = tmpScale;
		
		// フッターのスケール調整
		tmpScale = footer.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		footer.transform.localScale = tmpScale;

		// 背景通路のスケール調整（無いけど念のため）
		tmpScale = backExit.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		backExit.transform.localScale = tmpScale;
		
		// アニメーション通路のスケール調整
		tmpScale = animationExit.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		// Saved before it is applied, so that setAnimationExit and the zoom in setNextStage always
		// start from the zoomed default and not from a scale left by a tween.
		animationExitDefaultScale = tmpScale;
		animationExit.transform.localScale = tmpScale;
		
		// 数字[3]のスケール調整
		tmpScale = countDown3.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		countDown3.transform.localScale = tmpScale;
		
		// 数字[2]のスケール調整
		tmpScale = countDown2.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		countDown2.transform.localScale = tmpScale;

		// 数字[1]のスケール調整
		tmpScale = countDown1.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		countDown1.transform.localScale = tmpScale;

		// 矢示のスケール調整
		tmpScale = angelExitL.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		angelExitL.transform.localScale = tmpScale;
		tmpScale = angelExitR.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		angelExitR.transform.localScale = tmpScale;

		// タイムアップのスケール調整
		tmpScale = timeUPSprite.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		timeUPSprite.transform.localScale = tmpScale;

		// スピードアップのスケール調整
		tmpScale = speedUPSprite.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		speedUPSprite.transform.localScale = tmpScale;

		// バツのスケール調整
		tmpScale = batsuL.transform.localScale;
		// The stored values are the original scale times the zoom factor. Miss uses them as the
		// resting size of the cross.
		initBatsuScaleLX = tmpScale.x * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		initBatsuScaleLY = tmpScale.y * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.x *= initBatsuScaleLX;
		tmpScale.y *= initBatsuScaleLY;
		batsuL.transform.localScale = tmpScale;
		tmpScale = batsuR.transform.localScale;
		initBatsuScaleRX = tmpScale.x * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		initBatsuScaleRY = tmpScale.y * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.x *= initBatsuScaleRX;
		tmpScale.y *= initBatsuScaleRY;
		batsuR.transform.localScale = tmpScale;

		// リニアワークのスケール調整
		tmpScale = linework.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		linework.transform.localScale = tmpScale;
		
		// 背景カバーのスケール調整
		tmpScale = blackCover.transform.localScale;
		tmpScale.x *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		tmpScale.y *= SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
		blackCover.transform.localScale = tmpScale;
		
		// ボリュームボタンのアニメーション
		if(SingletonMonoBehaviour<SoundManager>.Instance.mute)
		{
			// Matches the button's look to the mute state SoundManager already holds.
			volumeButton.GetComponent<Animator>().Play("SoundOff");
		}
		else
		{
			volumeButton.GetComponent<Animator>().Play("SoundOn");
		}

		// BGM再生
		SingletonMonoBehaviour<SoundManager>.Instance.addBGM("BGM/nv_01","RoomBGM");
		// Loop point of the room music in seconds, registered in SoundManager under the name
		// RoomBGM.
		SingletonMonoBehaviour<SoundManager>.Instance.setLoopTimeBGM("RoomBGM",18.6f);
		SingletonMonoBehaviour<SoundManager>.Instance.playBGM("RoomBGM");
	
		// dispExit fills stageTimer from the limit chosen above. It must run before
		// setAnimationExit, so the hidden animation copy already holds the first stage's sprites
		// when the first correct tap starts the zoom.
		dispExit();						// 通路を表示
		setAnimationExit();				// 通路アニメーション向けにデータをセット
	
		dispTimeLeft();					// スタート時のタイムを表示
		dispStageNo();					// スタート時のステージ数を表示
		
		// pause and touchWait stay on until the countdown chain reaches startCountDown0, about
		// three seconds later.
		startCountDown3();				// カウントダウンスタート
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 経過時間加算
		timer += Time.deltaTime;
		
		// waitTimeごとにカウントが進む waitTimeは定義部に記載
		if(timer > waitTime)
		{
			// Time keeps collecting while paused or during a stage clear, but it is discarded by
			// the reset below. A pause is therefore never charged to the stage timer afterwards.
			if(!stageClearFlag && !pause)
			{
				// Example: with stageTimer at 0.02 and timer at 0.0167, the result is 0.0033. The
				// next tick of 0.0167 takes it below 0, so it is clamped to 0 and timeUP runs.
				stageTimer -= timer;						// ステージタイマーを経過時間だけ減算
				if(stageTimer <= 0)
				{
					stageTimer = 0;							// マイナスになっても仕方ないので0で補正
					// timeUP sets pause, so this branch does not fire again on later frames.
					timeUP();								// タイムアップ処理へ
				}
				dispTimeLeft();								// 残り時間を表示
			}
			timer = 0;										// timerを0にする
		}
		
		// タッチ待ちが無効な場合のみ処理する
		if(!touchWait)
		{
			// These flags are one-frame pulses: they are cleared every frame and set only on the
			// frame their phase is seen.
			touchFlag = false;								// タッチをオフに
			touchStartFlag = false;							// タッチ開始５フレ内にしかtrueにならない
			touchEndFlag = false;							// タッチ終了５フレ内にしかtrueにならない
			if(Input.touchCount > 0)						// タッチされている
			{
				// Only the first touch is read; further fingers are ignored.
				touch = Input.GetTouch(0);					// 最初のタッチ情報を取得。
				if(touch.phase == TouchPhase.Began)			// タッチ開始を検知
				{
					touchNowFlag = true;					// タッチ中フラグをONにする
					fingerID = touch.fingerId;				// 指IDを保存
					touchStartFlag = true;					// タッチ開始フラグをONにする（処理部はましなるべくタッチ開始5フレ以内に入れること）
				}
				if(touch.phase == TouchPhase.Moved)			// タッチ移動を検知
				{
					dragNowFlag = true;						// ドラッグ中をONにする
					dragStartFlag = true;					// ドラッグ開始をONにする
				}
				if(touch.phase == TouchPhase.Ended)			// タッチ終了を検知
				{
					touchFlag = true;						// タッチフラグをON
					touchEndFlag = true;					// タッチ終了フラグをONにする（処理部はましはタッチ終了5フレ以内に入れること）
					touchNowFlag = false;					// タッチ中フラグをOFFにする
					dragStartFlag = false;					// ドラッグ開始フラグをOFF
					dragNowFlag = false;					// ドラッグ中をOFFにする
					fingerID = -1;							// 指IDを消去
				}
			}
			else
			{
				// With no finger down, every touch state is cleared, including the start object. A
				// release therefore never matches a press from an earlier touch.
				touchNowFlag = false;						// タッチ中フラグをOFFにする
				dragStartFlag = false;						// ドラッグ開始フラグをOFF
				dragNowFlag = false;						// ドラッグ中をOFFにする
				fingerID = -1;							// 指IDを消去
				touchStartObjectName = string.Empty;		// タッチ開始判定時のオブジェクト
			}
			
			// 以下、処理部
			if(touchStartFlag)								// タッチ開始頭だしのみの処理部
			{
				// Both handlers raise touchWait while they run and lower it again before
				// returning.
				checkTouchStart();							// アクション
			}
			if(touchEndFlag)								// タッチ終了頭だしのみの処理部
			{
				checkTouchEnd();							// アクション
			}
		}
	}
	
	// タッチ開始を検知したら処理する部分を書く
	void checkTouchStart()
	{
		touchWait = true;			// タッチを受け付けなくして、トランジション用にする

		touchStartObjectName = string.Empty;
		
		// Rayを飛ばして通路に当たるかどうかの判定する
		screenSpace = Camera.main.WorldToScreenPoint(transform.position);// オブジェクトの現在位置を設定
		// The finger position is given the screen depth of this controller's own object, so
		// ScreenToWorldPoint lands on the plane where the 2D colliders are tested.
		tapPoint = new Vector3(touch.position.x, touch.position.y, screenSpace.z);	// 現在のタッチフェイズ上での指の位置を画面に対する相対位置で保管
		// Assigning to a Vector2 drops z, which OverlapPoint does not need.
		screenPoint = Camera.main.ScreenToWorldPoint(tapPoint);						// 実際に作用させる位置を格納
		// Exit-layer buttons are ignored while paused, which covers the countdown and game over.
		if(!pause)
		{
			// 通路に関するタップ判定
			layerNo = LayerMask.NameToLayer("Exit");	// 対象となるレイヤー名がNo.いくつなのか調べます
			// Shifts the layer number into a one-bit mask, so OverlapPoint only sees colliders on
			// that single layer.
			layerMask = 1 << layerNo;					// 対象となるレイヤー番号をレイヤーマスクに変換します
			collision2d = Physics2D.OverlapPoint(screenPoint,layerMask);	// 指のあたりを判定し、オブジェクトがある場合はそのオブジェクトを取得する
			if ( collision2d )							// タップされた場所に何らかのオブジェクトがある場合
			{
				// Dispatch is by GameObject name, so renaming either select button in the scene
				// makes its taps match no case.
				switch(collision2d.gameObject.name)		// ヒットオブジェクトの名前でスイッチをかける
				{
				case "SelectButtonL":					// オブジェクト左ボタンのアクション
					// selectDirection is recorded before branching because Miss uses it to choose
					// which cross to show.
					selectDirection = 0;				// 舌場合に選択した位を記録（0は左）
					// exitDirection is the side where dispExit placed the correct passage; 0 means
					// left.
					if(exitDirection == 0)
					{
						setNextStage();					// 正解ならステージを更新する
					}
					else
					{
						Miss();							// 不正解ならゲームオーバー
					}
					break;
				case "SelectButtonR":					// オブジェクト右ボタンのアクション
					selectDirection = 1;				// 右に選択した位を記録（1は右）
					if(exitDirection == 1)
					{
						setNextStage();					// 正解ならステージを更新する
					}
					else
					{
						Miss();							// 不正解ならゲームオーバー
					}
					break;
				}
			}
		}
		
		// その他のUIに関するタップ判定
		layerNo = LayerMask.NameToLayer("Menu");		// 対象となるレイヤー名がNo.いくつなのか調べます
		layerMask = 1 << layerNo;						// 対象となるレイヤー番号をレイヤーマスクに変換します
		collision2d = Physics2D.OverlapPoint(screenPoint,layerMask);	// 指のあたりを判定し、オブジェクトがある場合はそのオブジェクトを取得する
		if ( collision2d )								// タップされた場所に何らかのオブジェクトがある場合
		{
			// Remembered so that checkTouchEnd can require the release to land on the same object.
			touchStartObjectName = collision2d.gameObject.name;
		}
		touchWait = false;			// タッチ可能にする
	}
	
	// タッチ終了を検知した際に処理する部分を書く
	void checkTouchEnd()
	{
		touchWait = true;
		
		// Same conversion as in checkTouchStart, but using the position where the finger was
		// lifted.
		screenSpace = Camera.main.WorldToScreenPoint(transform.position);// オブジェクトの現在位置を設定
		tapPoint = new Vector3(touch.position.x, touch.position.y, screenSpace.z);	// 現在のタッチフェイズ上での指の位置を画面に対する相対位置で保管
		screenPoint = Camera.main.ScreenToWorldPoint(tapPoint);						// 実際に作用させる位置を格納

		// UIに関するタップ判定
		layerNo = LayerMask.NameToLayer("Menu");		// 対象となるレイヤー名がNo.いくつなのか調べます
		layerMask = 1 << layerNo;						// 対象となるレイヤー番号をレイヤーマスクに変換します
		collision2d = Physics2D.OverlapPoint(screenPoint,layerMask);	// 指のあたりを判定し、オブジェクトがある場合はそのオブジェクトを取得する
		if ( collision2d )							// タップされた場所に何らかのオブジェクトがある場合
		{
			switch(collision2d.gameObject.name)		// ヒットオブジェクトの名前でスイッチをかける
			{
			case "VolumeButton":					// オブジェクトBGMとSEのvolumeボタンの場合
				// Press and release must hit the same button; sliding onto it from elsewhere does
				// nothing.
				if(collision2d.gameObject.name == touchStartObjectName)	// 合致している場合はミュートをトグルさせる
				{
					SingletonMonoBehaviour<SoundManager>.Instance.muteToggleVolume();
					if(SingletonMonoBehaviour<SoundManager>.Instance.mute)
					{
						volumeButton.GetComponent<Animator>().Play("SoundOff");
						// Saves the new state under SoundMute, with 1 for muted and 0 for sound
						// on.
						PlayerPrefs.SetInt("SoundMute",1);
						PlayerPrefs.Save();
					}
					else
					{
						volumeButton.GetComponent<Animator>().Play("SoundOn");
						PlayerPrefs.SetInt("SoundMute",0);
						PlayerPrefs.Save();
					}
				}
				break;
			}
		}

		touchWait = false;
	}

	// カウントダウンスタート用
	private void startCountDown3()
	{
		// iTween.MoveTo with only a time works here as a one-second timer. Its oncomplete string
		// names the next step, which iTween calls by name on this object, so these strings must
		// match the method names.
		countDown3.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("time",1f,"oncomplete","startCountDown2" ,"oncompletetarget",gameObject));		
	}
	
	// カウントダウンスタート用
	private void startCountDown2()
	{
		// Each step hides the previous digit before showing the next one.
		countDown3.SetActive(false);
		countDown2.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("time",1f,"oncomplete","startCountDown1" ,"oncompletetarget",gameObject));		
	}

	// カウントダウンスタート用
	private void startCountDown1()
	{
		countDown2.SetActive(false);
		countDown1.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("time",1f,"oncomplete","startCountDown0" ,"oncompletetarget",gameObject));		
	}

	// カウントダウンスタート用
	private void startCountDown0()
	{
		countDown1.SetActive(false);
		blackCover.SetActive(false);
		// Only here do taps and the stage timer start for the first stage. stageTimer was already
		// filled by dispExit in Start.
		touchWait = false;	// タッチ可能にする
		pause = false;	// 解除し始める
	}

	void dispTimeLeft()
	{
		// Example: 2.376 formats as 2.38 and splits into 2 and 38. The invariant culture keeps the
		// decimal separator a dot, so the split always finds it.
		string timeText = stageTimer.ToString("f2", CultureInfo.InvariantCulture);	//小数点第二位まで表示したものをtextに代入。（00.00）
		
		string[] timeTexts = timeText.Split(new string[] { "." }, StringSplitOptions.None);
		// Only the last digit of the whole-second part is drawn, so 12.5 would show as 2. The
		// limits set in this class never exceed 3 seconds.
		switch(timeTexts[0].Substring(timeTexts[0].Length - 1,1))
		{
			case "0":
				time1.GetComponent<SpriteRenderer>().sprite = time0L;
				break;
			case "1":
				time1.GetComponent<SpriteRenderer>().sprite = time1L;
				break;
			case "2":
				time1.GetComponent<SpriteRenderer>().sprite = time2L;
				break;
			case "3":
				time1.GetComponent<SpriteRenderer>().sprite = time3L;
				break;
			case "4":
				time1.GetComponent<SpriteRenderer>().sprite = time4L;
				break;
			case "5":
				time1.GetComponent<SpriteRenderer>().sprite = time5L;
				break;
			case "6":
				time1.GetComponent<SpriteRenderer>().sprite = time6L;
				break;
			case "7":
				time1.GetComponent<SpriteRenderer>().sprite = time7L;
				break;
			case "8":
				time1.GetComponent<SpriteRenderer>().sprite = time8L;
				break;
			case "9":
				time1.GetComponent<SpriteRenderer>().sprite = time9L;
				break;
			// Formatted digits never reach this case; it falls back to zero.
			default:
				time1.GetComponent<SpriteRenderer>().sprite = time0L;
				break;
		}
		
		// The first decimal digit (tenths) goes to timeMS10 and the second (hundredths) to
		// timeMS100. For 38, that is 3 and 8.
		switch(timeTexts[1].Substring(0,1))
		{
			case "0":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time0S;
				break;
			case "1":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time1S;
				break;
			case "2":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time2S;
				break;
			case "3":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time3S;
				break;
			case "4":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time4S;
				break;
			case "5":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time5S;
				break;
			case "6":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time6S;
				break;
			case "7":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time7S;
				break;
			case "8":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time8S;
				break;
			case "9":
				timeMS10.GetComponent<SpriteRenderer>().sprite = time9S;
				break;
			default:
				timeMS10.GetComponent<SpriteRenderer>().sprite = time0S;
				break;
		}
		
		switch(timeTexts[1].Substring(1,1))
		{
			case "0":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time0S;
				break;
			case "1":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time1S;
				break;
			case "2":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time2S;
				break;
			case "3":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time3S;
				break;
			case "4":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time4S;
				break;
			case "5":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time5S;
				break;
			case "6":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time6S;
				break;
			case "7":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time7S;
				break;
			case "8":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time8S;
				break;
			case "9":
				timeMS100.GetComponent<SpriteRenderer>().sprite = time9S;
				break;
			default:
				timeMS100.GetComponent<SpriteRenderer>().sprite = time0S;
				break;
		}
	}
	
	void dispStageNo()
	{
		int i;
		
		// Example: stage 123 becomes the string 123. Pass i=0 puts 3 into stageNo1, i=1 puts 2,
		// i=2 puts 1, and passes 3 to 7 hide their digit objects.
		string stageNoString = SingletonMonoBehaviour<MainManager>.Instance.stageNo.ToString();
		// A count with more than eight digits is shown as eight nines, because only eight digit
		// objects exist.
		if(stageNoString.Length > 8)
		{
			stageNoString = "99999999";
		}

		for(i=0;i<8;i++)
		{
			// Digit i exists only while i is below the string length. Higher positions are hidden,
			// so no leading zeros appear and stage 0 shows a single zero.
			if(stageNoString.Length - 1 >= i)
			{
				stageNoGameObjectList[i].SetActive(true);
				// The index Length-1-i walks the string from its right end.
				switch(stageNoString.Substring(stageNoString.Length - 1 - i,1))
				{
					case "0":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[0];
						break;
					case "1":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[1];
						break;
					case "2":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[2];
						break;
					case "3":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[3];
						break;
					case "4":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[4];
						break;
					case "5":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[5];
						break;
					case "6":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[6];
						break;
					case "7":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[7];
						break;
					case "8":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[8];
						break;
					case "9":
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[9];
						break;
					default:
						stageNoGameObjectList[i].GetComponent<SpriteRenderer>().sprite = stageNoSpriteList[0];
						break;
				}
			}
			else
			{
				stageNoGameObjectList[i].SetActive(false);
			}
		}
	}
	
	// 正しい方向を選択したときにステージを進める
	void setNextStage()
	{
		float scaleX;
		// Zoom factor for the passage animation. It also multiplies the sideways move distance.
		float animationSize = 5f;
		
		touchWait = true;		// タッチを効かなくして、トランジション用にする
		// Stops Update from counting down during the transition; onZoomAnimationComplete clears
		// it.
		stageClearFlag = true;
		
		selectButtonL.SetActive(false);
		selectButtonR.SetActive(false);
		
		SingletonMonoBehaviour<SoundManager>.Instance.playSE("ExitSE");
		
		// animationExit still holds the sprites of the stage just cleared, copied earlier by
		// setAnimationExit. It therefore shows the old passages while dispExit below redraws the
		// real ones.
		animationExit.SetActive(true);
		// Fades the copy's alpha to 0 over the same 0.4 s as the move and zoom. setAnimationExit
		// later restores the colours to white.
		iTween.ColorTo(animationExit,iTween.Hash("a",0,"time",0.4f,"easetype",iTween.EaseType.easeOutSine));

		if(exitDirection == 0)
		{
			// Example with zoom factor 1: a left choice gives x = 160×5 = 800 and a right choice
			// gives −800. The copy slides toward the side opposite the choice as it grows.
			scaleX = 160f * animationSize * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
			angelExitL.GetComponent<AngelController>().startAnimation();
		}
		else
		{
			scaleX = -160f * animationSize * SingletonMonoBehaviour<MainManager>.Instance.screenZoomScaleWidth;
			angelExitR.GetComponent<AngelController>().startAnimation();
		}
		
		linework.SetActive(true);

		iTween.MoveTo(animationExit,iTween.Hash("x",scaleX,"time",0.4f,"easetype",iTween.EaseType.easeInSine));
		// Scales the copy to 5 times the saved default. The oncomplete of this tween hands control
		// back to the player, so its 0.4 s sets the transition length.
		iTween.ScaleTo(animationExit,iTween.Hash("x",animationExitDefaultScale.x * animationSize,"y",animationExitDefaultScale.y * animationSize,"time",0.4f,"easetype",iTween.EaseType.easeInSine,"oncomplete","onZoomAnimationComplete" ,"oncompletetarget",gameObject));
		
		// Runs before the count and the time limit change, so dispExit refills stageTimer from the
		// old limit.
		dispExit();
		
		// Example on difficulty 2: the tap that moves stageNo from 49 to 50 sets the limit to 0.9.
		// This stage has already received 1 second from dispExit above, so 0.9 starts with the
		// following stage.
		SingletonMonoBehaviour<MainManager>.Instance.stageNo++;
		// Speed-ups happen only on difficulty 2 and only when the count lands exactly on 50, 100,
		// 150, 200 or 250. After 250 the limit stays at 0.5.
		if(SingletonMonoBehaviour<MainManager>.Instance.difficult == 2)
		{
			switch(SingletonMonoBehaviour<MainManager>.Instance.stageNo)
			{
				case 50:
					stageTimeLimit = 0.9f;
					speedUpFlag = true;
					break;
				case 100:
					stageTimeLimit = 0.8f;
					speedUpFlag = true;
					break;
				case 150:
					stageTimeLimit = 0.7f;
					speedUpFlag = true;
					break;
				case 200:
					stageTimeLimit = 0.6f;
					speedUpFlag = true;
					break;
				case 250:
					stageTimeLimit = 0.5f;
					speedUpFlag = true;
					break;
				default:
					break;
			}

			if(speedUpFlag)
			{
				speedUPSprite.SetActive(true);
				SingletonMonoBehaviour<SoundManager>.Instance.playSE("SpeedUpSE");
				// The flag is cleared at once; it only triggers the banner this one time.
				// onSpeedUpCompleteHandler hides the banner 1.5 s later.
				speedUpFlag = false;
				iTween.MoveTo(gameObject,iTween.Hash("time",1.5f,"oncomplete","onSpeedUpCompleteHandler" ,"oncompletetarget",gameObject));
			}
		}
		// Redraws the timer with the freshly reloaded stageTimer, then the new stage count.
		dispTimeLeft();					// 残り時間を表示
		dispStageNo();
	}
	
	// 通路を作る
	void dispExit()
	{
		// Each new stage starts with the full current limit.
		stageTimer = stageTimeLimit;
		
		// The integer overload of Random.Range excludes its upper bound, so the result is 0 or 1.
		exitDirection = UnityEngine.Random.Range(0,2);		//通路の向きを決定（0なら左）
		
		if(exitDirection == 0)
		{
			// Picks one OK/NG pair uniformly. The correct passage goes left and the wrong one
			// right.
			int exitNo = UnityEngine.Random.Range(0,exitPairLeftList.Count);
			List<int> randList = exitPairLeftList[exitNo];
	
			List<string> tmpOKList = exitOKList[randList[0]];				// OKリストから正解のリストを抜き出す
			List<string> tmpNGList = exitNGList[randList[1]];				// NGリストから外れのリストを抜き出す
			
			nextPassageLSprite = passageSpriteList[tmpOKList[0]];			// スプライト辞書からスプライト情報を取得
			nextPassageRSprite = passageSpriteList[tmpNGList[0]];			// スプライト辞書からスプライト情報を取得

			exitL.GetComponent<SpriteRenderer>().sprite = nextPassageLSprite;	// 左通路スプライトを再描画
			exitR.GetComponent<SpriteRenderer>().sprite = nextPassageRSprite;	// 右通路スプライトを再描画
			
			// An empty string here means that side has no obstacle.
			nextObstacleLName = tmpOKList[1];								// サウンド再生できるように文字列化しておく
			nextObstacleRName = tmpNGList[1];								// サウンド再生できるように文字列化しておく
				
			// With no obstacle, nextObstacleLSprite keeps the previous stage's sprite; only the
			// name shows that it is unused.
			if(tmpOKList[1] == string.Empty)
			{
				objectL.SetActive(false);
			}
			else
			{
				nextObstacleLSprite = obstacleSpriteList[tmpOKList[1]];		// スプライト辞書からスプライト情報を取得
				objectL.GetComponent<SpriteRenderer>().sprite = nextObstacleLSprite;	// 左障害物スプライトを再描画
				objectL.SetActive(true);
			}
			
			if(tmpNGList[1] == string.Empty)
			{
				objectR.SetActive(false);
			}
			else
			{
				nextObstacleRSprite = obstacleSpriteList[tmpNGList[1]];		// スプライト辞書からスプライト情報を取得
				objectR.GetComponent<SpriteRenderer>().sprite = nextObstacleRSprite;	// 右障害物スプライトを再描画
				objectR.SetActive(true);
			}
			
		}
		else
		{
			// In this branch the pair is read as NG index then OK index. tmpOKList therefore holds
			// the wrong entry, drawn on the left, and tmpNGList holds the correct one, drawn on
			// the right.
			int exitNo = UnityEngine.Random.Range(0,exitPairRightList.Count);
			List<int> randList = exitPairRightList[exitNo];

			List<string> tmpOKList = exitNGList[randList[0]];				// NGリストから外れのリストを抜き出す
			List<string> tmpNGList = exitOKList[randList[1]];				// OKリストから正解のリストを抜き出す
			
			nextPassageLSprite = passageSpriteList[tmpOKList[0]];			// スプライト辞書からスプライト情報を取得
			nextPassageRSprite = passageSpriteList[tmpNGList[0]];			// スプライト辞書からスプライト情報を取得

			exitL.GetComponent<SpriteRenderer>().sprite = nextPassageLSprite;	// 左通路スプライトを再描画
			exitR.GetComponent<SpriteRenderer>().sprite = nextPassageRSprite;	// 右通路スプライトを再描画
			
			nextObstacleLName = tmpOKList[1];								// サウンド再生できるように文字列化しておく
			nextObstacleRName = tmpNGList[1];								// サウンド再生できるように文字列化しておく
				
			// Same obstacle handling as in the left-correct branch, using the wrong entry on the
			// left.
			if(tmpOKList[1] == string.Empty)
			{
				objectL.SetActive(false);
			}
			else
			{
				nextObstacleLSprite = obstacleSpriteList[tmpOKList[1]];		// スプライト辞書からスプライト情報を取得
				objectL.GetComponent<SpriteRenderer>().sprite = nextObstacleLSprite;	// 左障害物スプライトを再描画
				objectL.SetActive(true);
			}
			
			if(tmpNGList[1] == string.Empty)
			{
				objectR.SetActive(false);
			}
			else
			{
				nextObstacleRSprite = obstacleSpriteList[tmpNGList[1]];		// スプライト辞書からスプライト情報を取得
				objectR.GetComponent<SpriteRenderer>().sprite = nextObstacleRSprite;	// 右障害物スプライトを再描画
				objectR.SetActive(true);
			}
		}
	}
	
	// アニメーション通路に次通路のスプライトをセット
	void setAnimationExit()
	{
		// Hides the copy and moves it back to the centre at z −1 with the saved default scale,
		// undoing the last transition's move and zoom.
		animationExit.SetActive(false);

		animationExit.transform.position = new Vector3(0f, 0f, -1f);
		animationExit.transform.localScale = animationExitDefaultScale;

		animationExitL.GetComponent<SpriteRenderer>().sprite = nextPassageLSprite;	// 左通路スプライトを再描画
		animationExitR.GetComponent<SpriteRenderer>().sprite = nextPassageRSprite;	// 右通路スプライトを再描画
		
		// The sprite is copied even when it is stale. The name checks that follow decide whether
		// the obstacle copy is shown.
		animationObjectL.GetComponent<SpriteRenderer>().sprite = nextObstacleLSprite;	// 左障害物スプライトを再描画
		if(nextObstacleLName == string.Empty)
		{
			animationObjectL.SetActive(false);
		}
		else
		{
			animationObjectL.SetActive(true);
		}
		animationObjectR.GetComponent<SpriteRenderer>().sprite = nextObstacleRSprite;	// 右障害物スプライトを再描画
		if(nextObstacleRName == string.Empty)
		{
			animationObjectR.SetActive(false);
		}
		else
		{
			animationObjectR.SetActive(true);
		}

		// Sets the five material colours to opaque white, undoing the alpha fade that
		// iTween.ColorTo applied in setNextStage.
		animationExitL.GetComponent<SpriteRenderer>().material.color = Color.white;
		animationExitR.GetComponent<SpriteRenderer>().material.color = Color.white;
		animationObjectL.GetComponent<SpriteRenderer>().material.color = Color.white;
		animationObjectR.GetComponent<SpriteRenderer>().material.color = Color.white;
		animationExitBG.GetComponent<SpriteRenderer>().material.color = Color.white;
	}
	
	/// <summary>
	/// Called by name from the scale tween in setNextStage. It prepares the copy for the next stage
	/// and hands control back to the player.
	/// </summary>
	void onZoomAnimationComplete()
	{
		setAnimationExit();		// アニメーション通路をデフォルトに戻す
		linework.SetActive(false);

		stageClearFlag = false;
		touchWait = false;		// タッチを有効にする

		// The buttons return only now, so no choice can be made during the zoom.
		selectButtonL.SetActive(true);
		selectButtonR.SetActive(true);
		
	}
	
	/// <summary>
	/// Called by name 1.5 s after a speed-up banner appears.
	/// </summary>
	void onSpeedUpCompleteHandler()
	{
		speedUPSprite.SetActive(false);
	}
	
	/// <summary>
	/// Called from Update when stageTimer reaches 0, and ends the round.
	/// </summary>
	void timeUP()
	{
		gameOverInit();
		
		// Starts the text black, so the ColorTo below brightens it to opaque white over 1 second.
		timeUPSprite.renderer.material.color = Color.black;
		timeUPSprite.SetActive(true);
		iTween.ColorTo(timeUPSprite,iTween.Hash("r",1f,"g",1f,"b",1f,"a",1f,"time",1f));

		// A two-second timer on this object before gameOver loads the next scene.
		iTween.MoveTo(gameObject,iTween.Hash("time",2f,"oncomplete","gameOver" ,"oncompletetarget",gameObject));
		
	}
	
	/// <summary>
	/// Shows a shrinking cross on the side the player chose, read from selectDirection as set in
	/// checkTouchStart.
	/// </summary>
	void Miss()
	{
		gameOverInit();
		
		Vector3 tmpScale;
		
		if(selectDirection == 0)
		{
			tmpScale = batsuL.transform.localScale;
			// The cross starts at 10 times its resting size and shrinks to it in 0.3 s. With a
			// resting scale of 1, it drops from 10 to 1.
			tmpScale.x = initBatsuScaleLX * 10;
			tmpScale.y = initBatsuScaleLY * 10;
			batsuL.transform.localScale = tmpScale;
			batsuL.SetActive(true);

			iTween.ScaleTo(batsuL,iTween.Hash("x",initBatsuScaleLX,"y",initBatsuScaleLY,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));
		}
		else
		{
			tmpScale = batsuR.transform.localScale;
			tmpScale.x = initBatsuScaleRX * 10;
			tmpScale.y = initBatsuScaleRY * 10;
			batsuR.transform.localScale = tmpScale;
			batsuR.SetActive(true);

			iTween.ScaleTo(batsuR,iTween.Hash("x",initBatsuScaleRX,"y",initBatsuScaleRY,"time",0.3f,"easetype",iTween.EaseType.easeOutSine));
		}
		
		iTween.MoveTo(gameObject,iTween.Hash("time",2f,"oncomplete","gameOver" ,"oncompletetarget",gameObject));
		
	}

	// ゲームオーバー時の表示
	void gameOverInit()
	{
		// pause stops the stage timer and Exit-layer taps for the rest of the round.
		pause = true;	// 一時停止状態
		touchWait = true;	// トランジション中はタッチを受け付けないので、タッチウェイトをかける
		blackCover.SetActive(true);
		
		selectButtonL.SetActive(false);
		selectButtonR.SetActive(false);

		// Stops the room music and removes it from SoundManager by its registered name, then plays
		// the game-over effect.
		SingletonMonoBehaviour<SoundManager>.Instance.stopBGM("RoomBGM");
		SingletonMonoBehaviour<SoundManager>.Instance.removeBGM("RoomBGM");
		SingletonMonoBehaviour<SoundManager>.Instance.playSE("GameOverSE");
	}

	void gameOver()
	{
		// Called by name from the two-second tweens in timeUP and Miss; loads the scene named
		// GameOver.
		Application.LoadLevel("GameOver");
	}
}
