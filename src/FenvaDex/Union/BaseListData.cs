/*
 * Holds one menu entry's data: its id, name key, text in two languages, a test flag and a platform
 * code, with helpers that read them.
 */
using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 列表数据
    /// </summary>
    [Serializable]
    public class BaseListData
    {
        public int Id;
        public string NameId;
        public string CnContent;
        public string ZnContent;
        public bool TestFunction;
        public int Platform;

        public string GetContent()
        {
            // Only the Chinese setting returns CnContent, and any other language returns
            // ZnContent.
            return LiteDataUtil.GetLanguageType() == LanguageType.Chinese ? CnContent : ZnContent;
        }

        public bool IsTestFunction()
        {
            return TestFunction == true;
        }

        /// <summary>
        /// Platform codes are 0 common, 1 Android and 2 iOS, so any other value matches none of
        /// these three checks.
        /// </summary>
        public bool IsCommonFunction()
        {
            return Platform == 0;
        }
        
        public bool IsAndroidFunction()
        {
            return Platform == 1;
        }
        
        public bool IsIOSFunction()
        {
            return Platform == 2;
        }
    }
}
