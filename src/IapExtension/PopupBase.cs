/*
 * Base for popups: Hide deactivates the popup's GameObject through NGUITools.
 */
using UnityEngine;

namespace IapExtension
{
	public class PopupBase : MonoBehaviour
	{
		public void Hide()
		{
			NGUITools.SetActive(gameObject, false);
		}
	}
}
