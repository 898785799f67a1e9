/*
 * Second menu level: a list entry with an IsExtend flag and the third-level entries beneath it.
 */
using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 二级菜单
    /// </summary>
    [Serializable]
    public class SecondLevelFunctionsEntity : BaseListData
    {
        public bool IsExtend;
        public List<ThirdLevelFunctionsEntity> ThirdLevelFunctionsEntities;
    }
}
