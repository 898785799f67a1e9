// Stand-in for the SDK vendor's Unity plug-in classes that the game calls (LGSDKCore, LGAppLogService,
// LGInitSuccessInfo, Log, Json, UnityDispatcher, ApmAgent, CoreConst, SensitiveWordsEnum and the two
// AndroidJava object factories). Sign-in services are not rebuilt: init hands out device ids kept on this machine.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

public static class CoreConst
{
    public const string UnionSDKServerVersionName = "2.3.0.0";
}

public enum SensitiveWordsEnum { PASS, REJIECT, UNKNOW }

public static class Log
{
    public static void D(string message) => Debug.Log("[LGSDK] " + message);
}

public static class Json
{
    public static string Serialize(object value) =>
        JsonSerializer.Serialize(value, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
}

/// <summary>Queues work from the Java side to run on the game's frame loop.</summary>
public static class UnityDispatcher
{
    private static readonly Queue<Action> tasks = new Queue<Action>();
    public static void PostTask(Action task) { lock (tasks) tasks.Enqueue(task); }
    internal static void Clear() { lock (tasks) tasks.Clear(); }
    internal static void RunPending()
    {
        Action[] batch;
        lock (tasks) { batch = tasks.ToArray(); tasks.Clear(); }
        foreach (var task in batch) Engine.Guard(task);
    }
}

public static class ApmAgent
{
    public static void Init() => Log.D("ApmAgent init");
}

public class LGInitSuccessInfo
{
    public string DeviceID, InstallID, SsID, UserUniqueID;
}

public class LGAppLogService
{
    private static readonly List<Action<bool, string>> abListeners = new List<Action<bool, string>>();
    internal static void Reset() => abListeners.Clear();
    public void Android_registerAbConfigGetListener(Action<bool, string> listener) => abListeners.Add(listener);
    /// <summary>No A/B experiment is served here, so every key answers its default.</summary>
    public T GetAbConfig<T>(string key, T defaultValue) => defaultValue;
    internal static void ConfigArrived()
    {
        foreach (var l in abListeners.ToArray()) UnityDispatcher.PostTask(() => l(false, "{}"));
    }
}

public static class LGSDKCore
{
    public static LGAppLogService AppLogService { get; } = new LGAppLogService();

    public static void Init(Action<LGInitSuccessInfo> onSuccess, Action<int, string> onFail)
    {
        var failure = LGSDKJava.SdkState.TakeInitFailure();
        if (failure.HasValue)
        {
            UnityDispatcher.PostTask(() => onFail(failure.Value.code, failure.Value.message));
            return;
        }
        var device = LGSDKJava.SdkState.Device;
        Log.D("init: device " + device.DeviceID);
        UnityDispatcher.PostTask(() => onSuccess(new LGInitSuccessInfo
        {
            DeviceID = device.DeviceID, InstallID = device.InstallID, SsID = device.SsID, UserUniqueID = device.UserUniqueID
        }));
        LGAppLogService.ConfigArrived();
    }
}

public static class LGAndroidDevKitObjectFactory
{
    public static AndroidJavaClass LGSDKDevKit => new AndroidJavaClass(typeof(LGSDKJava.LGSDKDevKit));
}

public static class LGAndroidCoreObjectFactory
{
    public static AndroidJavaObject GetActivity() => new AndroidJavaObject(LGSDKJava.SdkState.Activity);
}
