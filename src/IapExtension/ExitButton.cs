/*
 * Forwards an exit click to the shop charge manager's ExitGame.
 */
using UnityEngine;

namespace IapExtension
{
	public class ExitButton : MonoBehaviour
	{
		public void OnExitClick()
        {
            Singleton<ShopChargeManager>.Instance.ExitGame();
        }
    }
}
