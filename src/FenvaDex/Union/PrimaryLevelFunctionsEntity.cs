/*
 * First menu level: a list entry that holds the second-level entries shown under it.
 */
using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 一级菜单
    /// </summary>
    [Serializable]
    public class PrimaryLevelFunctionsEntity : BaseListData
    {
        public List<SecondLevelFunctionsEntity> SecondLevelFunctionsEntities;
    }
}
