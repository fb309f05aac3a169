/*
 * Holds a platform code, the resource paths built from it, a popup prefab folder and two display
 * texts. The four formatted paths are built once when the type initializes, so PlatformCode
 * decides every data, config, icon and theme location together.
 */
using UnityEngine;

namespace IapExtension
{
    public static class Constants
    {
        public const string PlatformCode = "CMGC";
        public static readonly string IapDataPath = string.Format("IapExtensionPlatformRes/{0}/IapData", PlatformCode);
        public static readonly string GameConfigPath = string.Format("IapExtensionPlatformRes/{0}/GameConfig", PlatformCode);
        public static readonly string ProductIconsDir = string.Format("IapExtensionPlatformRes/{0}/ProductIcons/", PlatformCode);
        public static readonly string ThemeAssetsDir = string.Format("IapExtensionPlatformRes/{0}/Themes/", PlatformCode); 
        public const string UIPrefabsResDir = "IapExtension/Prefabs/Popups/";

        /// <summary>
        /// Both texts are string.Format templates with a single {0} slot, filled by the caller.
        /// </summary>
        public const string SpareGemText = "剩余{0}天";
        public const string NoEnoughGem = "宝石不足请充值\n\n每小时还有宝石奖励哦!\n\n距离下次奖励还有:\n\n{0}";
    }
}
