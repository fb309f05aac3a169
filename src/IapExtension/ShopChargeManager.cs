using UnityEngine;

namespace IapExtension
{
	public class ShopChargeManager
	{
		private string aboutText;
		private MessagePopup messagePopup;
		private ExitPopup exitPopup;

		public void SetAboutText(string assetBundleName)
		{
			aboutText = Resources.Load<TextAsset>(assetBundleName).text;
		}

		public void About()
		{
			messagePopup = Show(messagePopup, "MessagePopup");
			messagePopup.Configure(aboutText);
		}

		public void ExitGame()
		{
			exitPopup = Show(exitPopup, "ExitPopup");
		}

		public void TrueExitGame()
		{
			Application.Quit();
		}

		/// <summary>
		/// Instantiates the popup from its prefab on first use, or when the last one is gone, and shows it.
		/// </summary>
		private static T Show<T>(T popup, string prefabName) where T : PopupBase
		{
			if (popup == null)
			{
				var prefab = Resources.Load<GameObject>(Constants.UIPrefabsResDir + prefabName);
				popup = ((GameObject)Object.Instantiate(prefab)).GetComponent<T>();
			}
			NGUITools.SetActive(popup.gameObject, true);
			return popup;
		}
	}
}
