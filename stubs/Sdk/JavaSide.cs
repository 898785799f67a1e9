// Stand-in for the SDK's Java side behind AndroidJavaObject: the managers the LGAndroid* backends call. Real-name,
// play-time limit, sensitive words (against sensitive-words.txt), pages, deep links, device info, float ball, crash
// reporting. Tests reach the play-time limit, real-name failures, a verified minor and a failed init through SdkState.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace LGSDKJava
{
    public class DeviceIds
    {
        public string DeviceID { get; set; }
        public string InstallID { get; set; }
        public string SsID { get; set; }
        public string UserUniqueID { get; set; }
        public bool RealNameVerified { get; set; }
        public bool Adult { get; set; }
    }

    public static class SdkState
    {
        internal static readonly object Activity = new object();
        private static DeviceIds device;
        private static (int code, string message)? nextFailure;
        internal static bool nextMinor;
        internal static AndroidJavaProxy realNameGlobal, antiAddictionGlobal, deepLink;
        internal static bool deviceInfoClosed;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "lgsdk-device.json");

        internal static DeviceIds Device
        {
            get
            {
                if (device != null) return device;
                if (File.Exists(FilePath)) return device = JsonSerializer.Deserialize<DeviceIds>(File.ReadAllText(FilePath));
                string Id() => Guid.NewGuid().ToString("N").Substring(0, 16);
                device = new DeviceIds { DeviceID = Id(), InstallID = Id(), SsID = Id(), UserUniqueID = Id() };
                Save();
                return device;
            }
        }

        internal static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(device));
        }

        internal static void Reset()
        {
            device = null; deviceInfoClosed = false;
            realNameGlobal = antiAddictionGlobal = deepLink = null;
            LGAppLogService.Reset();
        }

        /// <summary>Test side: the next verification (after a restart too) answers this failure instead of verifying.</summary>
        public static void FailNextVerification(int code, string message) => nextFailure = (code, message);

        private static (int code, string message)? nextInitFailure;

        /// <summary>Test side: the next SDK init answers this failure, as it does with no network.</summary>
        public static void FailNextInit(int code, string message) => nextInitFailure = (code, message);

        internal static (int code, string message)? TakeInitFailure() { var f = nextInitFailure; nextInitFailure = null; return f; }

        /// <summary>Test side: the next verification finds a minor.</summary>
        public static void VerifyNextAsMinor() => nextMinor = true;

        internal static (int code, string message)? TakeFailure() { var f = nextFailure; nextFailure = null; return f; }

        /// <summary>Test side: the play-time limit fires with this much play time left.</summary>
        public static void TriggerAntiAddiction(int canPlayTime, bool autoPopup) =>
            antiAddictionGlobal?.Invoke("onTriggerAntiAddiction", new object[] { new AndroidJavaObject(new AntiAddictionResult { canPlayTime = canPlayTime, autoPopup = autoPopup }) });
    }

    public class AntiAddictionResult
    {
        public bool autoPopup;
        public int canPlayTime;
        public int getErrNo() => 0;
    }

    /// <summary>The Java class com.ss.union.game.sdk.LGSDKDevKit: hands out the managers.</summary>
    public static class LGSDKDevKit
    {
        private static readonly RealNameManager realName = new RealNameManager();
        private static readonly DevKitBaseManager devKit = new DevKitBaseManager();
        private static readonly DeviceInfoManager deviceInfo = new DeviceInfoManager();
        private static readonly FloatBallManager floatBall = new FloatBallManager();
        private static readonly ApmManager apm = new ApmManager();
        public static RealNameManager getRealNameManager() => realName;
        public static DevKitBaseManager getDevKitBaseManager() => devKit;
        public static DeviceInfoManager getDeviceInfoManager() => deviceInfo;
        public static FloatBallManager getFloatBallManager() => floatBall;
        public static ApmManager getApmManager() => apm;
    }

    public class RealNameManager
    {
        public void setGlobalRealNameAuthCallback(AndroidJavaProxy callback) => SdkState.realNameGlobal = callback;
        public void setAntiAddictionGlobalCallback(AndroidJavaProxy callback) => SdkState.antiAddictionGlobal = callback;

        /// <summary>Reports this device's state: verified or not, and adult or not.</summary>
        public void checkDeviceRealName(AndroidJavaProxy callback)
        {
            bool verified = SdkState.Device.RealNameVerified;
            Log.D("real-name check: verified=" + verified);
            callback.Invoke("onSuccess", new object[] { verified, SdkState.Device.Adult });
        }

        /// <summary>Verification: the user is verified, as an adult unless a test set a minor, and the global callback hears of it.</summary>
        public void realNameAuth(AndroidJavaObject activity)
        {
            var failure = SdkState.TakeFailure();
            if (failure.HasValue)
            {
                Log.D("real-name verification failed: " + failure.Value.code);
                SdkState.realNameGlobal?.Invoke("onFail", new object[] { failure.Value.code, failure.Value.message });
                return;
            }
            SdkState.Device.RealNameVerified = true;
            SdkState.Device.Adult = !SdkState.nextMinor;
            SdkState.nextMinor = false;
            SdkState.Save();
            Log.D("real-name verification: " + (SdkState.Device.Adult ? "adult" : "minor") + " verified");
            SdkState.realNameGlobal?.Invoke("onSuccess", new object[] { true, SdkState.Device.Adult });
        }
    }

    public class DevKitBaseManager
    {
        private static HashSet<string> words;

        /// <summary>0 passes, 1 holds a listed word, -1 gives no result (empty text).</summary>
        public void verifySensitiveWords(string text, AndroidJavaProxy callback)
        {
            words ??= new HashSet<string>(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "sensitive-words.txt"))
                .Select(w => w.Trim()).Where(w => w.Length > 0 && !w.StartsWith("#")));
            int code = string.IsNullOrEmpty(text) ? -1 : words.Any(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0) ? 1 : 0;
            callback.Invoke("onResult", new object[] { code });
        }
        public void startBrowser(string url) => Log.D("browser opens " + url);
        public void registerDeepLinkInnerCallback(AndroidJavaProxy callback) => SdkState.deepLink = callback;
        public void openUserProtocol() => Log.D("user protocol page opens");
        public void openPrivacyProtocol() => Log.D("privacy protocol page opens");
        public void openIdentifyProtocol() => Log.D("personal information guide page opens");
    }

    public class DeviceInfoManager
    {
        public void queryDevicePrivacyInfo(AndroidJavaProxy callback)
        {
            if (SdkState.deviceInfoClosed)
            {
                callback.Invoke("onFail", new object[] { -1, "device info collection is closed" });
                return;
            }
            var info = new Dictionary<string, object>
            {
                ["device_model"] = Environment.MachineName,
                ["os_version"] = Environment.OSVersion.VersionString,
                ["cpu_count"] = Environment.ProcessorCount,
                ["device_id"] = SdkState.Device.DeviceID
            };
            callback.Invoke("onSuccess", new object[] { JsonSerializer.Serialize(info) });
        }

        public void closeDeviceInfo(AndroidJavaProxy callback)
        {
            SdkState.deviceInfoClosed = true;
            callback.Invoke("onSuccess", new object[] { "device info collection closed" });
        }
    }

    public class FloatBallManager
    {
        public void createBall() => Log.D("float ball created");
        public void createBall(int x, int y) => Log.D("float ball created at " + x + "," + y);
        /// <summary>The ad network counts a rewarded video as watched, so the reward is answered at once.</summary>
        public void tryShowAdVolumeInRewardVideoScene(AndroidJavaProxy callback)
        {
            Log.D("float ball: ad volume shown");
            callback.Invoke("onReward", new object[0]);
        }
        public void exitAdVolumeMode() => Log.D("float ball: ad volume closed");
    }

    public class ApmManager
    {
        public void reportException(string stackTrace) => Log.D("apm exception reported: " + stackTrace);
        public void triggerCrash() => Log.D("apm: crash triggered");
        public void addTags(string key, string value) => Log.D("apm tag " + key + "=" + value);
    }
}
