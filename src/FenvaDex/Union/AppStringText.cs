/*
 * Builds display text: an SDK version label with the dots removed from the version name, and a
 * description that follows the current language setting.
 */
namespace FenvaDex.Union
{
    public static class AppStringText
    {
        /// <summary>
        /// For example, a version name of 1.2.3 becomes "SDK 123".
        /// </summary>
        public static readonly string SdkVersion = "SDK " + CoreConst.UnionSDKServerVersionName.Replace(".", string.Empty);

        public static string SdkDescription => IsChinese() ? "功能测试" : "FUNCTION TEST";

        private static bool IsChinese()
        {
            return LiteDataUtil.GetLanguageType() == LanguageType.Chinese;
        }
    }
}
