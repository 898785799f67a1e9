/*
 * Singleton that FunctionDispatcher calls with item name ids from the "dou_yin_share" menu group.
 */
using LGSDKDevKit;

namespace FenvaDex.Union
{
    /// <summary>
    /// 分享调用示例
    /// </summary>
    public class DouYinShareFunctionScript : Singeton<DouYinShareFunctionScript>,IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
        }
    }
}
