// Stand-in for the phone's main (UI) thread (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace AndroidHost
{
    /// <summary>
    /// The one thread on which all UI work runs: a queue of actions, its SynchronizationContext and
    /// an idle test (queue empty and nothing posted for a quiet period).
    /// </summary>
    internal static class UiThread
    {
        private static readonly object Gate = new object();
        private static readonly Queue<Action> Queue = new Queue<Action>();
        private static Thread _thread;
        private static bool _running;
        private static int _background;
        private static long _lastActivity = Stopwatch.GetTimestamp();

        public static readonly SynchronizationContext Context = new UiSynchronizationContext();

        public static bool IsCurrent => Thread.CurrentThread == _thread;

        public static void Post(Action action)
        {
            lock (Gate)
            {
                if (_thread == null)
                {
                    _thread = new Thread(Run) { IsBackground = true, Name = "phone-ui" };
                    _thread.Start();
                }

                Queue.Enqueue(action);
                _lastActivity = Stopwatch.GetTimestamp();
                Monitor.PulseAll(Gate);
            }
        }

        /// <summary>Runs the action on the UI thread and waits for it; its exception is rethrown here.</summary>
        public static T Invoke<T>(Func<T> func)
        {
            if (IsCurrent)
            {
                return func();
            }

            using var done = new ManualResetEventSlim();
            T result = default;
            ExceptionDispatchInfo error = null;
            Post(() =>
            {
                try
                {
                    result = func();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
            error?.Throw();
            return result;
        }

        public static void Invoke(Action action) => Invoke<object>(() =>
        {
            action();
            return null;
        });

        /// <summary>Background work the UI waits for (the phone's network requests) starts.</summary>
        public static void BeginBackground()
        {
            lock (Gate)
            {
                _background++;
            }
        }

        public static void EndBackground()
        {
            lock (Gate)
            {
                _background--;
                _lastActivity = Stopwatch.GetTimestamp();
                Monitor.PulseAll(Gate);
            }
        }

        /// <summary>True once the queue has been empty, with nothing running and no background work, for quietMs; false at the timeout.</summary>
        public static bool WaitIdle(int quietMs, int timeoutMs)
        {
            var deadline = Stopwatch.GetTimestamp() + timeoutMs * Stopwatch.Frequency / 1000;
            lock (Gate)
            {
                while (true)
                {
                    var now = Stopwatch.GetTimestamp();
                    var quietFor = (now - _lastActivity) * 1000 / Stopwatch.Frequency;
                    if (Queue.Count == 0 && !_running && _background == 0 && quietFor >= quietMs)
                    {
                        return true;
                    }

                    if (now >= deadline)
                    {
                        return false;
                    }

                    var wait = Math.Min(Math.Max(1, quietMs - quietFor), (deadline - now) * 1000 / Stopwatch.Frequency + 1);
                    Monitor.Wait(Gate, (int)wait);
                }
            }
        }

        private static void Run()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            while (true)
            {
                Action action;
                lock (Gate)
                {
                    while (Queue.Count == 0)
                    {
                        Monitor.Wait(Gate);
                    }

                    action = Queue.Dequeue();
                    _running = true;
                }

                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // An exception from a posted action is only recorded through
                    // Phone.ReportError, and the loop goes on to the next action; on Android an
                    // uncaught exception on the main thread ends the app.
                    Phone.ReportError(e);
                }
                finally
                {
                    lock (Gate)
                    {
                        _running = false;
                        _lastActivity = Stopwatch.GetTimestamp();
                        Monitor.PulseAll(Gate);
                    }
                }
            }
        }

        private sealed class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => UiThread.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
