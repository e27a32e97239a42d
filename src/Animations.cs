using UnityEngine;
using System;

public enum _EaseType
{
	linear,
	easeOutElastic,
}

/// <summary>
/// Tweens that run over frames on their target object: position, scale, or the alpha of its
/// GUITexture, GUIText or material. A new tween of the same kind replaces the running one.
/// </summary>
public static class Animations
{
	public static void Move(GameObject target, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loops = 0)
	{
		Start(target, Tween.eKind.Move, from, to, time, delay, easeType, loops, false, false, null, null, null);
	}

	public static void Scale(GameObject target, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loops = 0)
	{
		Start(target, Tween.eKind.Scale, from, to, time, delay, easeType, loops, false, false, null, null, null);
	}

	public static void Fade(GameObject target, float from, float to, float time, float delay, _EaseType easeType, int loops, bool pingPong, bool destroyOnComplete, Action onStart, Action onUpdate, Action onComplete)
	{
		Start(target, Tween.eKind.Fade, new Vector3(from, 0, 0), new Vector3(to, 0, 0), time, delay, easeType, loops, pingPong, destroyOnComplete, onStart, onUpdate, onComplete);
	}

	static void Start(GameObject target, Tween.eKind kind, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loops, bool pingPong, bool destroyOnComplete, Action onStart, Action onUpdate, Action onComplete)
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
		tween.mLoops = loops;
		tween.mbPingPong = pingPong;
		tween.mbDestroyOnComplete = destroyOnComplete;
		tween.mOnStart = onStart;
		tween.mOnUpdate = onUpdate;
		tween.mOnComplete = onComplete;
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
		internal int mLoops;
		internal bool mbPingPong, mbDestroyOnComplete, mbStarted;
		internal Action mOnStart, mOnUpdate, mOnComplete;

		void Update()
		{
			if(Time.time < mfStartTime)
				return;
			if(!mbStarted)
			{
				mbStarted = true;
				if(mOnStart != null)
					mOnStart();
			}
			float t = mfTime > 0f ? Mathf.Clamp01((Time.time - mfStartTime) / mfTime) : 1f;
			Apply(mFrom + (mTo - mFrom) * Ease(meEaseType, t));
			if(mOnUpdate != null)
				mOnUpdate();
			if(t < 1f)
				return;
			if(mLoops > 0)
			{
				mLoops--;
				mfStartTime = Time.time;
				if(mbPingPong)
				{
					Vector3 from = mFrom;
					mFrom = mTo;
					mTo = from;
				}
				return;
			}
			Destroy(this);
			if(mOnComplete != null)
				mOnComplete();
			if(mbDestroyOnComplete)
				Destroy(gameObject);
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
