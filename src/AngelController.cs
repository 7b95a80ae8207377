/*
 * Plays a one-shot effect on four child sprites: two angels and two lights rise together while
 * fading in and then back out. Start caches each child and its starting world position, and makes
 * all four transparent. startAnimation returns them to that cached state and launches the iTween
 * moves and fades, and the completion handler then snaps the positions back. The cached positions
 * are the state all three methods share, so Start must run before startAnimation is called.
 */
using UnityEngine;

public class AngelController : MonoBehaviour
{
	private GameObject angelL;
	private GameObject angelR;
	private GameObject angelLightL;
	private GameObject angelLightR;
	private Vector3 angelLPos;
	private Vector3 angelRPos;
	private Vector3 angelLightLPos;
	private Vector3 angelLightRPos;
	private Color alphaZero;

	// Use this for initialization
	private void Start ()
	{
		// FindChild looks only at direct children by exact name, so if any of these four is
		// renamed or nested deeper, the .gameObject access throws and startup fails.
		this.angelL = this.transform.FindChild ("AngelL").gameObject;
		this.angelR = this.transform.FindChild ("AngelR").gameObject;
		this.angelLightL = this.transform.FindChild ("AngelLightL").gameObject;
		this.angelLightR = this.transform.FindChild ("AngelLightR").gameObject;
		// World positions are captured only once. Every later reset returns to these values, so
		// moving the parent after Start would make resets jump back to the old spot.
		this.angelLPos = this.angelL.transform.position;
		this.angelRPos = this.angelR.transform.position;
		this.angelLightLPos = this.angelLightL.transform.position;
		this.angelLightRPos = this.angelLightR.transform.position;

		// The color is white with alpha 0, so the tweens below only have to animate alpha.
		this.alphaZero = new Color ();
		this.alphaZero.r = 1.0f;
		this.alphaZero.g = 1.0f;
		this.alphaZero.b = 1.0f;
		this.alphaZero.a = 0.0f;
		this.angelL.renderer.material.color = this.alphaZero;
		this.angelR.renderer.material.color = this.alphaZero;
		this.angelLightL.renderer.material.color = this.alphaZero;
		this.angelLightR.renderer.material.color = this.alphaZero;

	}

	// Update is called once per frame
	private void Update ()
	{
	}

	/// <summary>
	/// Stops a run still playing and restores positions and transparency first, so calling this
	/// again restarts cleanly from the same state.
	/// </summary>
	public void startAnimation ()
	{
		// The true argument also stops tweens on children, which is where every angel tween runs.
		// Without it, a restart mid-run would stack new tweens on the old ones.
		iTween.Stop (this.gameObject, true);
		this.angelL.transform.position = this.angelLPos;
		this.angelR.transform.position = this.angelRPos;
		this.angelLightL.transform.position = this.angelLightLPos;
		this.angelLightR.transform.position = this.angelLightRPos;
		this.angelL.renderer.material.color = this.alphaZero;
		this.angelR.renderer.material.color = this.alphaZero;
		this.angelLightL.renderer.material.color = this.alphaZero;
		this.angelLightR.renderer.material.color = this.alphaZero;

		// Rises 100 world units over 0.6 s, for example y 200 becomes 300. The rise of angelL calls
		// the reset handler when it ends.
		iTween.MoveTo (this.angelL, iTween.Hash ("y", this.angelLPos.y + 100, "time", 0.6f, "oncomplete", "onCompleteAngelAnimationHandler", "oncompletetarget", this.gameObject));
		iTween.MoveTo (this.angelR, iTween.Hash ("y", this.angelRPos.y + 100, "time", 0.6f));
		iTween.MoveTo (this.angelLightL, iTween.Hash ("y", this.angelLightLPos.y + 100, "time", 0.6f));
		iTween.MoveTo (this.angelLightR, iTween.Hash ("y", this.angelLightRPos.y + 100, "time", 0.6f));
		iTween.ColorTo (this.angelL, iTween.Hash ("a", 1f, "time", 0.2f));
		iTween.ColorTo (this.angelR, iTween.Hash ("a", 1f, "time", 0.2f));
		iTween.ColorTo (this.angelLightL, iTween.Hash ("a", 1f, "time", 0.2f));
		iTween.ColorTo (this.angelLightR, iTween.Hash ("a", 1f, "time", 0.2f));
		// Fades out from 0.4 s to 0.6 s, ending as the rise ends.
		iTween.ColorTo (this.angelL, iTween.Hash ("a", 0f, "delay", 0.4f, "time", 0.2f));
		iTween.ColorTo (this.angelR, iTween.Hash ("a", 0f, "delay", 0.4f, "time", 0.2f));
		iTween.ColorTo (this.angelLightL, iTween.Hash ("a", 0f, "delay", 0.4f, "time", 0.2f));
		iTween.ColorTo (this.angelLightR, iTween.Hash ("a", 0f, "delay", 0.4f, "time", 0.2f));
	}

	/// <summary>
	/// iTween calls this through the oncomplete name string, so renaming it silently disables the
	/// reset. By then the fade-out has already brought alpha back to 0, so only positions need
	/// restoring.
	/// </summary>
	private void onCompleteAngelAnimationHandler ()
	{
		this.angelL.transform.position = this.angelLPos;
		this.angelR.transform.position = this.angelRPos;
		this.angelLightL.transform.position = this.angelLightLPos;
		this.angelLightR.transform.position = this.angelLightRPos;
	}
}
