/*
 * Confirmation popup whose yes button makes the shop charge manager exit the game and whose no
 * button hides the popup.
 */
using UnityEngine;

namespace IapExtension
{
    public class ExitPopup : PopupBase
    {
        public UIButton yesButton;
        public UIButton noButton;

        public void OnYesButtonClick()
        {
            Singleton<ShopChargeManager>.Instance.TrueExitGame();
        }

        public void OnNoButtonClick()
        {
            Hide();
        }
    }
}
