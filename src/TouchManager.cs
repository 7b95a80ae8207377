/*
 * A persistent singleton that polls the first touch every frame, derives press, drag and release
 * flags from its phase, and writes them to on-screen debug text. touchFlag is true only on the
 * frame the touch ends.
 */
using UnityEngine;

public class TouchManager : SingletonMonoBehaviour<TouchManager> {
	public GUIText touchCountInfoGUIText;
	public GUIText touchInfoGUIText;
	public GUIText dragInfoGUIText;
	public GUIText touchNowInfoGUIText;
	public GUIText touchStartObjectInfoGUIText;
	public GUIText touchEndObjectInfoGUIText;

	
	private Touch touch;
	private bool touchFlag = false;
	private bool touchWait = false;
	private bool touchNowFlag = false;
	private bool dragStartFlag = false;
	private bool dragNowFlag = false;
	private string touchStartObjectName = "";
	private bool touchStartFlag = false;
	private bool touchEndFlag = false;
	private int fingerID = -1;
	
	void Awake () {
		this.CheckInstance();
		DontDestroyOnLoad(this.gameObject);
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// These flags are cleared first each frame, so any of them stays true for only the frame
		// its phase was seen.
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
			// With no touches, press and drag state is cleared, so a touch that was canceled
			// instead of ended is still released here.
			this.touchNowFlag = false;
			this.dragStartFlag = false;
			this.dragNowFlag = false;
			this.fingerID = -1;
		}
		
		// Every GUIText used here must be assigned in the inspector, or this line throws on every
		// frame.
		this.touchInfoGUIText.text = "Touch: " + this.touchFlag.ToString();
		this.dragInfoGUIText.text = "Drag: " + this.dragNowFlag.ToString();
		this.touchNowInfoGUIText.text = "Touch Now: " + this.touchNowFlag.ToString();
		this.touchStartObjectInfoGUIText.text = "Touch Start Obj: " + this.touchStartObjectName;
		
	}
	
}
