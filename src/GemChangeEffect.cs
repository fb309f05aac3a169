using UnityEngine;
using System;

public class GemChangeEffect : MonoBehaviour
{
    private const string insufficientPromptStr = "余额不足";

    public UILabel dynamicLabel;
    public Color effectBeginColor;
    public Color effectEndColor;

    public void PlayGemChangeEffect(int diff)
    {
        // A change of zero is no loss, so only negative diffs get "-". Example: 5 gives "+5", 0
        // gives "+0", and -3 gives "-3".
        dynamicLabel.text = (diff >= 0 ? "+" : "-") + Math.Abs(diff).ToString();

        InternalPlayEffect();
    }

    public void PlayInsufficientGemEffect()
    {
        dynamicLabel.text = insufficientPromptStr;

        InternalPlayEffect();
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InternalPlayEffect()
    {
        NGUITools.SetActive(gameObject, true);

        // Reset on each play so repeated effects start from the same spot and color.
        transform.localPosition = Vector3.zero;
        dynamicLabel.color = effectBeginColor;

        // Slides 25 down over 0.2s, then waits 1s before hiding, while the color tween runs
        // alongside. OnEffectFinished is invoked by name, so keep that name.
        var move = TweenPosition.Begin(gameObject, 0.2f, new Vector3(0, -25, 0));
        move.tweenGroup = 1;
        move.SetOnFinished(() =>
        {
            Invoke("OnEffectFinished", 1);
        });



        var color = TweenColor.Begin(gameObject, 0.2f, effectEndColor);
        color.tweenGroup = 2;
    }

    void OnEffectFinished()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
