/*
 * Singleton that receives item name ids from the "screen_recording" menu group through
 * FunctionDispatcher.HandleItemClick.
 */
using LGSDKDevKit;

namespace FenvaDex.Union
{
    /// <summary>
    /// 录屏分享调用
    /// </summary>
    public class ScreenRecordingFunctionScript : Singeton<ScreenRecordingFunctionScript>,IFunctionDispatcher
    {
        bool isRecorderComplete = false;
        string RecordFilePath;
        public void FunctionDispatch(string itemNameId)
        {
        }
    }
}
