/*
 * Third menu level: a list entry that may hold fourth-level entries and has an integer ItemType
 * that maps to a display type.
 */
using System.Collections.Generic;
using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 三级菜单
    /// </summary>
    [Serializable]
    public class ThirdLevelFunctionsEntity : BaseListData
    {
        public List<FourLevelFunctionsEntity> FourLevelFunctionsEntities;

        public ItemTypeEnum GetItemType()
        {
            // Only 1 maps to Text, and any other value, such as 0 or 2, maps to Input.
            switch (ItemType)
            {
                case 1:
                    return ItemTypeEnum.Text;
                default:
                    return ItemTypeEnum.Input;
            }
        }

        /// <summary>
        /// 是否存在第四级功能列表
        /// </summary>
        /// <returns></returns>
        public bool HasFourFunctions()
        {
            // A null list and an empty list both count as having no fourth level.
            return FourLevelFunctionsEntities != null && FourLevelFunctionsEntities.Count > 0;
        }

        /// <summary>
        /// A newly constructed entry starts at 1, so it reads as Text until this value is changed.
        /// </summary>
        public int ItemType = 1;
    }
}
