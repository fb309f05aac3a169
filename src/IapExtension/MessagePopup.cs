/*
 * Popup that shows a message and hides itself through PopupBase when its close button is clicked.
 */
using UnityEngine;

namespace IapExtension
{
    public class MessagePopup : PopupBase
    {
        public UILabel messageLabel;
        public UIButton closeButton;

        /// <summary>
        /// Both Configure overloads do nothing when messageLabel is unassigned.
        /// </summary>
        public void Configure(string text)
        {
            if (messageLabel != null)
            {
                messageLabel.text = text;
            }
        }

        /// <summary>
        /// Text, color and font size are applied together, so the label changes fully or not at
        /// all.
        /// </summary>
        public void Configure(string text, int fontSize, Color textColor)
        {
            if(messageLabel != null)
            {
                messageLabel.text = text;
                messageLabel.color = textColor;
                messageLabel.fontSize = fontSize;
            }
        }

        public void OnCloseButtonClicked()
        {
            this.Hide();
        }


        /// <summary>
        /// Declared without new, so this member hides the base one and forwards to it.
        /// </summary>
        public void Hide()
        {
            base.Hide();
        }
    }
}
