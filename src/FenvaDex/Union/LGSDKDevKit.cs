namespace FenvaDex.Union
{
    public static class LGSDKDevKit
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init()
        {
            // The base service runs first because its Init starts ApmAgent; real-name Init then
            // registers the native global listeners.
            Singeton<LGDevKitBaseService>.Instance.Init();
            // Both calls need the Android backend, so off-device Init fails here.
            RealNameService.Init();
        }

        /// <summary>
        /// 实名认证服务
        /// </summary>
        public static LGRealNameService RealNameService => Singeton<LGRealNameService>.Instance;


        /// <summary>
        /// 基础服务
        /// </summary>
        public static LGDevKitBaseService DevKitBaseService => Singeton<LGDevKitBaseService>.Instance;


        /// <summary>
        /// 设备隐私信息服务
        /// </summary>
        public static LGDeviceInfoService DeviceInfoService =>new LGDeviceInfoService();

        /// <summary>
        /// 浮球服务
        /// </summary>
        public static LGFloatBallService FloatBallService => Singeton<LGFloatBallService>.Instance;


        /// <summary>
        /// 触发Crash Demo
        /// </summary>
        public static void TriggerCrash()
        {
            // Meant to crash the app so crash reporting can be tested.
            LGApmService.Instance.TriggerCrash();
        }




        /// <summary>
        /// 添加Tag Demo
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddApmTags(string key, string value)
        {
            LGApmService.Instance.AddApmTags(key,value);
        }
    }
}
