/*
 * Sets the sibling UILabel's text once in Start, through the I18N manager, from the key assigned
 * to i18nKey; later changes to the key are not shown.
 */
using UnityEngine;

namespace Framework
{
    [RequireComponent(typeof(UILabel))]
    public class I18NString : MonoBehaviour
    {
        public string i18nKey;

        private UILabel _label;

        private void Start()
        {
            _label = GetComponent<UILabel>();
            _label.text = I18NManager.GetInstance().GetString(i18nKey);
        }
    }
}
