/*
 * Checks the NGUI-side components one at a time on hand-built objects. The gem effect's label
 * text, slide, fade and timed hide are checked, along with OneShotTweener restarting only its own
 * tween group. Close, about-style labels, I18N lookup and the stored best time are checked as
 * well. Frames drive the tweens and timers.
 */
using System.Collections.Generic;
using UnityEngine;
using Framework;
using Xunit;

/// <summary>
/// The NGUI-side components: effects, tweeners, buttons and labels.
/// </summary>
public class InterfaceTests : SceneTest
{
	[Fact]
	public void GemChangeEffectShowsTheChangeSlidesAndHides()
	{
		GameObject go = new GameObject("GemChangeEffect");
		GemChangeEffect effect = go.AddComponent<GemChangeEffect>();
		effect.dynamicLabel = go.AddComponent<UILabel>();
		effect.effectEndColor = new Color(1f, 0.5f, 0f, 0f);

		// Negative changes keep their sign, while zero and positive ones get a leading "+".
		effect.PlayGemChangeEffect(-3);
		Assert.Equal("-3", effect.dynamicLabel.text);
		effect.PlayGemChangeEffect(0);
		Assert.Equal("+0", effect.dynamicLabel.text);
		effect.PlayGemChangeEffect(5);
		Assert.Equal("+5", effect.dynamicLabel.text);

		// By 0.2 s the label has slid to y = -25 and reached the end colour, alpha included. It is
		// still shown at 1.1 s and hidden by 1.3 s.
		Frames(0.2f);
		AssertNear(new Vector3(0f, -25f, 0f), go.transform.localPosition);
		Color color = effect.dynamicLabel.color;
		AssertNear(new Vector3(1f, 0.5f, 0f), new Vector3(color.r, color.g, color.b));
		Assert.Equal(0f, color.a, 3);
		Frames(0.9f);
		Assert.True(go.activeSelf);
		Frames(0.2f);
		Assert.False(go.activeSelf);

		// The insufficient-gem text also shows the object again.
		effect.PlayInsufficientGemEffect();
		Assert.Equal("余额不足", effect.dynamicLabel.text);
		Assert.True(go.activeSelf);
	}

	[Fact]
	public void OneShotTweenerReplaysItsGroupFromTheBeginning()
	{
		GameObject go = new GameObject("Tweened");
		go.AddComponent<UIWidget>();
		TweenColor other = go.AddComponent<TweenColor>();
		other.tweenGroup = 2;
		TweenPosition tween = go.AddComponent<TweenPosition>();
		tween.tweenGroup = 1;
		tween.duration = 0.5f;
		tween.to = new Vector3(10f, 0f, 0f);
		OneShotTweener oneShot = go.AddComponent<OneShotTweener>();
		oneShot.tweenGroup = 1;
		Frames(1f);

		// PlayOneShot jumps back to the start even midway through a tween, and then runs to `to`
		// in 0.5 s.
		oneShot.PlayOneShot();
		AssertNear(Vector3.zero, go.transform.localPosition);
		Frames(0.25f);
		Assert.InRange(go.transform.localPosition.x, 1f, 9f);
		oneShot.PlayOneShot();
		AssertNear(Vector3.zero, go.transform.localPosition);
		Frames(0.5f);
		AssertNear(tween.to, go.transform.localPosition);
		Assert.False(tween.enabled);
		Assert.False(other.enabled);

		oneShot.PlayOneShot();
		AssertNear(Vector3.zero, go.transform.localPosition);
		Frames(0.5f);
		AssertNear(tween.to, go.transform.localPosition);
	}

	[Fact]
	public void CloseButtonHidesItsViewOnly()
	{
		GameObject view = new GameObject("View");
		CloseButton button = new GameObject("CloseButton").AddComponent<CloseButton>();
		button.view = view;

		button.Close();

		Assert.False(view.activeSelf);
		Assert.True(button.gameObject.activeSelf);
	}

	[Fact]
	public void I18NStringShowsTheStringOfItsKey()
	{
		new GameObject("I18NManager").AddComponent<I18NManager>();
		I18NString label = new GameObject("Label").AddComponent<I18NString>();
		// An empty key gives empty text. A null key returns null, and an unknown key throws.
		label.i18nKey = "";

		Engine.Frame(FrameTime);

		Assert.Equal("", label.GetComponent<UILabel>().text);
		Assert.Null(I18NManager.GetInstance().GetString(null));
		Assert.Throws<KeyNotFoundException>(() => I18NManager.GetInstance().GetString("missing"));
	}

	[Fact]
	public void BestTimeLabelShowsTheStoredBestTime()
	{
		// A stored 12340 is shown as "12.34" followed by the suffix.
		PlayerPrefs.SetInt(FrameworkConstants.BEST_TIME_KEY, 12340);
		new GameObject("GameManager").AddComponent<GameManager>();

		BestTimeLabel label = new GameObject("BestTimeLabel").AddComponent<BestTimeLabel>();

		Assert.Equal("12.34秒", label.GetComponent<UILabel>().text);
	}
}
