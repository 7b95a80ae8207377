/*
 * A persistent singleton that scales sprites and places them by offsetting the given positions by
 * half the screen size, times a zoom factor.
 */
using UnityEngine;

public class SpriteManager : SingletonMonoBehaviour<SpriteManager> {
	private float coordinateX;
	private float coordinateY;
	private float _screenZoomScaleWidth = 1.0f;
	private float _screenZoomScaleHeight = 1.0f;
	
	// Use this for initialization
	void Awake () {
		this.CheckInstance();
		DontDestroyOnLoad(this.gameObject);
	}

	void Start () {
		this.coordinateX = -(Screen.width / 2);
		this.coordinateY = -(Screen.height / 2);
	}

	public void initSprite( GameObject o, float px, float py, float pz ) {
		Vector3 orgScale = o.transform.localScale;
		orgScale.x = orgScale.x * this._screenZoomScaleWidth;
		orgScale.y = orgScale.y * this._screenZoomScaleWidth;
		o.transform.localScale = orgScale;

		this.setSpritePosition( o, px, py, pz );
		
	}


	public void setSpritePosition( GameObject o, float px, float py, float pz ) {
		// For example, on a 640 by 1136 screen, px 100 and py 200 give (-220, -368) before the
		// width factor is applied. Start must run first to set the offsets.
		Vector3 orgPosition = new Vector3((this.coordinateX + px) * this._screenZoomScaleWidth, (this.coordinateY + py) * this._screenZoomScaleWidth, pz);
		o.transform.position = orgPosition;
	}
}
