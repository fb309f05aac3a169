/*
 * Hides the assigned view object through NGUI when Close is called.
 */
using UnityEngine;
using IapExtension;
using Framework;

[RequireComponent(typeof(UIButton))]
public class CloseButton : MonoBehaviour
{
	public GameObject view;

	public void Close()
	{
		NGUITools.SetActive(view, false);
	}
}
