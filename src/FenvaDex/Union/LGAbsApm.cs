/*
 * Abstract contract for an APM backend: report an exception stack trace, force a crash, add
 * key-value tags, and dispose.
 */
using System;

namespace FenvaDex.Union
{
    public abstract class LGAbsApm : IDisposable
    {
        public abstract void ReportException(string stackTrace);
        public abstract void TriggerCrash();
        public abstract void AddApmTags(string key, string value);
        public abstract void Dispose();
    }
}
