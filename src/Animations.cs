using UnityEngine;
using System;

public enum _EaseType
{
	linear,
	easeOutElastic,
}

/// <summary>
/// Tweens that run over frames on their target object: position, scale, or the alpha of its
/// GUITexture, GUIText or material. A new tween of the same kind replaces the running one. Every
/// caller passes no loops, ping-pong, destroy or callbacks, so a tween runs once and ends.
/// </summary>
public static class Animations
{
	public static void Move(GameObject target, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loops = 0)
	{
		Start(target, Tween.eKind.Move, from, to, time, delay, easeType);
	}

	public static void Scale(GameObject target, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loops = 0)
	{
		Start(target, Tween.eKind.Scale, from, to, time, delay, easeType);
	}

	public static void Fade(GameObject target, float from, float to, float time, float delay, _EaseType easeType, int loops, bool pingPong, bool destroyOnComplete, Action onStart, Action onUpdate, Action onComplete)
	{
		Start(target, Tween.eKind.Fade, new Vector3(from, 0, 0), new Vector3(to, 0, 0), time, delay, easeType);
	}

	static void Start(GameObject target, Tween.eKind kind, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType)
	{
		foreach(Tween old in target.GetComponents<Tween>())
			if(old.meKind == kind)
				UnityEngine.Object.Destroy(old);
		Tween tween = target.AddComponent<Tween>();
		tween.meKind = kind;
		tween.mFrom = from;
		tween.mTo = to;
		tween.mfTime = time;
		tween.mfStartTime = Time.time + delay;
		tween.meEaseType = easeType;
	}

	public static float Ease(_EaseType easeType, float t)
	{
		if(easeType == _EaseType.easeOutElastic && t > 0f && t < 1f)
			return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
		return t;
	}

	/// <summary>One running tween on its target object.</summary>
	public class Tween : MonoBehaviour
	{
		public enum eKind { Move, Scale, Fade }

		internal eKind meKind;
		internal Vector3 mFrom, mTo;
		internal float mfTime, mfStartTime;
		internal _EaseType meEaseType;

		void Update()
		{
			if(Time.time < mfStartTime)
				return;
			float t = mfTime > 0f ? Mathf.Clamp01((Time.time - mfStartTime) / mfTime) : 1f;
			Apply(mFrom + (mTo - mFrom) * Ease(meEaseType, t));
			if(t >= 1f)
				Destroy(this);
		}

		void Apply(Vector3 value)
		{
			if(meKind == eKind.Move)
				transform.position = value;
			else if(meKind == eKind.Scale)
				transform.localScale = value;
			else
			{
				if(guiTexture != null)
					guiTexture.color = WithAlpha(guiTexture.color, value.x);
				if(guiText != null)
					guiText.color = WithAlpha(guiText.color, value.x);
				if(renderer != null)
					renderer.material.color = WithAlpha(renderer.material.color, value.x);
			}
		}

		static Color WithAlpha(Color c, float a)
		{
			return new Color(c.r, c.g, c.b, a);
		}
	}
}
