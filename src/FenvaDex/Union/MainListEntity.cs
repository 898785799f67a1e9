/*
 * Root of the serializable menu data: the list of first-level menu entries.
 */
using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 主列表数据
    /// </summary>
    [Serializable]
    public class MainListEntity
    {
        public List<PrimaryLevelFunctionsEntity> PrimaryLevelFunctionsEntities;
    }
}
