/*
 * Replays one UITweener on demand and switches it off when it finishes. Start picks the first
 * tweener on the object whose group matches tweenGroup.
 */
using UnityEngine;

[RequireComponent(typeof(UITweener))]
public class OneShotTweener : MonoBehaviour 
{
	public int tweenGroup;

	private UITweener tweener;

	void Start()
	{
		var tweenners = GetComponents<UITweener>();

		for (int i=0; i<tweenners.Length; i++) 
		{
			if (tweenners [i].tweenGroup == tweenGroup)
			{
				tweener = tweenners [i];
				// Disabling on finish marks the tween as idle for the next PlayOneShot.
				tweener.SetOnFinished (() => {
					tweener.enabled = false;
				});
				break;
			}
		}
	}

	/// <summary>
	/// Restarts from the beginning whether the tween is running or idle. It needs a matching
	/// tweener found in Start, or tweener stays null.
	/// </summary>
	public void PlayOneShot()
	{
		if (!tweener.enabled) 
		{
			tweener.enabled = true;
			tweener.ResetToBeginning();
			tweener.PlayForward();
		} 
		else 
		{			
			tweener.ResetToBeginning();
			tweener.PlayForward();
		}
	}
}
