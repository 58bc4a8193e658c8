using System;

namespace MvvmCrossLib.EventFirer
{
    /// <summary>
    /// In-process events by name; a handler's exception does not reach the one who raised it.
    /// </summary>
    public class SafePartnerEventFirer
    {
        public static SafePartnerEventFirer Instance { get; } = new SafePartnerEventFirer();

        public event Action<string, object> EventRaised;

        public void RaiseEvent(string name, object payload)
        {
            try
            {
                EventRaised?.Invoke(name, payload);
            }
            catch (Exception ex)
            {
                Helper.Logs.Logs.LogEx(ex, "SafePartnerEventFirer RaiseEvent " + name);
            }
        }
    }
}
