/*
 * Shows a challenge message by fading a GUITexture and a GUIText together from transparent to
 * opaque and back, then destroys its own GameObject. Start zeroes both alphas, and Update runs a
 * two-state machine that moves one shared alpha value.
 */
using UnityEngine;

public class ChallengeDisplay : MonoBehaviour
{
	public GUIText _text;
	public GUITexture _guiTexture;
	public float _fadeInSpeed = 0.5f;
	public float _fadeOutSpeed = 1f;
	float mCurrentAlpha;
	/// <summary>
	/// This starts as FADE_IN because that enum member is 0.
	/// </summary>
	eState meCurrentState;

	enum eState : int
	{
		FADE_IN = 0 ,
		FADE_OUT
	}

 
	void Start ()
	{
		_guiTexture.color = new Color (_guiTexture.color.r, _guiTexture.color.g, _guiTexture.color.b, 0);
		_text.color = new Color (_text.color.r, _text.color.g, _text.color.b, 0);
	}

	void Update ()
	{

		if (meCurrentState == eState.FADE_IN) {
			// MoveTowards lands exactly on its target, so the equality test below works. For
			// example, a speed of 0.5 reaches full alpha in about 2 seconds.
			mCurrentAlpha = Mathf.MoveTowards (mCurrentAlpha, 1, _fadeInSpeed * Time.deltaTime);
			_guiTexture.color = new Color (_guiTexture.color.r, _guiTexture.color.g, _guiTexture.color.b, mCurrentAlpha);
			_text.color = new Color (_text.color.r, _text.color.g, _text.color.b, mCurrentAlpha);

			if (mCurrentAlpha == 1) {
				meCurrentState = eState.FADE_OUT;
			}
		}

		// This is a separate if rather than an else, so the fade-out begins in the same frame that
		// the fade-in ends.
		if (meCurrentState == eState.FADE_OUT) {
			mCurrentAlpha = Mathf.MoveTowards (mCurrentAlpha, 0, _fadeOutSpeed * Time.deltaTime);
			_guiTexture.color = new Color (_guiTexture.color.r, _guiTexture.color.g, _guiTexture.color.b, mCurrentAlpha);
			_text.color = new Color (_text.color.r, _text.color.g, _text.color.b, mCurrentAlpha);
			if (mCurrentAlpha == 0) {
				Destroy (gameObject);
			}
		}
 
	}

	/// <summary>
	/// ChallengeManager calls this right after Instantiate, before this object's Start has run.
	/// </summary>
	public void SetText (string mText)
	{
		_text.text = mText;
	}
}
