/*
 * Passes the asset bundle name to the shop charge manager's about text in Awake when the field is
 * not null. On click it asks the same manager to show its about content.
 */
using UnityEngine;

namespace IapExtension
{
    public class AboutButton : MonoBehaviour
    {
        public string assetBundleName;

        void Awake()
        {
            if (assetBundleName != null) 
            {
                Singleton<ShopChargeManager>.Instance.SetAboutText (assetBundleName);
            }
        }

        public void OnAboutClick()
        {
            Singleton<ShopChargeManager>.Instance.About ();
        }
    }
}
