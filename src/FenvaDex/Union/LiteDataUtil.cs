using UnityEngine;

namespace FenvaDex.Union
{
    public enum LanguageType
    {
        Chinese,
        English
    }

    public static class LiteDataUtil
    {
        /// <summary>
        /// Follows the game's language setting: "YUYANNAGE" of "ZH" is Chinese, anything else English.
        /// </summary>
        public static LanguageType GetLanguageType()
        {
            return PlayerPrefs.GetString("YUYANNAGE").Equals("ZH") ? LanguageType.Chinese : LanguageType.English;
        }
    }
}
