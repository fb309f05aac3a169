// Small working replacement for NGUI: the widget, label, button and tweener types the game calls.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text;
	public int fontSize;
}

public class UIButton : MonoBehaviour
{
}

/// <summary>
/// While enabled, moves its factor from 0 to 1 over duration, one frame at a time; at 1 it disables
/// itself and calls the finished callback.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public int tweenGroup;
	public float duration = 1f;

	private float factor;
	private Action onFinished;

	public void SetOnFinished(Action callback)
	{
		onFinished = callback;
	}

	public void ResetToBeginning()
	{
		factor = 0f;
		OnUpdate(factor);
	}

	public void PlayForward()
	{
		enabled = true;
	}

	private void Update()
	{
		// Always a linear, play-once step with no delay; NGUI's UITweener can also wait a delay,
		// ease through its animation curve and loop or ping-pong by its style.
		factor = duration > 0f ? Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
		OnUpdate(factor);
		if (factor >= 1f)
		{
			enabled = false;
			if (onFinished != null)
			{
				onFinished();
			}
		}
	}

	protected abstract void OnUpdate(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0f;
		tween.enabled = true;
		return tween;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenColor : UITweener
{
	public Color from;
	public Color to;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().color = Color.Lerp(from, to, factor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		tween.from = go.GetComponent<UIWidget>().color;
		tween.to = color;
		return tween;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
