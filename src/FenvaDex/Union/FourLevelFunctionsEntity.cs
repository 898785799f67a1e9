using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 四级菜单
    /// </summary>
    [Serializable]
    public class FourLevelFunctionsEntity : BaseListData
    {
    }
}
