/*
 * Runs a callback once or repeatedly on the thread pool after a delay, and stops through
 * cancellation. The class is itself a CancellationTokenSource, and its own Token cancels both the
 * first wait and every period wait. Start launches the loop; Stop or Dispose cancels it.
 */
using MvvmCrossLib.Helper.Logs;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCrossLib.Timer
{
    public class Timer : CancellationTokenSource
    {
        public delegate void TimerCallback(object param);

        private TimerCallback _callback;
        private object _param;
        private int _millisecondsDueTime;
        private int _millisecondsPeriod;

        public Timer(TimerCallback callback, object param, int millisecondsDueTime, int millisecondsPeriod = Timeout.Infinite)
        {
            _callback = callback;
            _param = param;
            _millisecondsDueTime = millisecondsDueTime;
            _millisecondsPeriod = millisecondsPeriod;
        }

        public void Start()
        {
            // OnlyOnRanToCompletion means that a Stop during the first delay keeps the
            // continuation from running, so the callback is never called.
            Task.Delay(_millisecondsDueTime, Token).ContinueWith(async (t, s) =>
            {
                // A Stop during a period wait makes Task.Delay throw TaskCanceledException, which
                // ends the loop through the empty catch below.
                try
                {
                    // The callback and parameter travel as the continuation state, taken from the
                    // fields when Start is called.
                    var tuple = (Tuple<TimerCallback, object>)s;
                    while (!IsCancellationRequested)
                    {
                        await Task.Run(() =>
                        {
                            // A throwing callback is logged; the loop goes on firing.
                            try
                            {
                                tuple.Item1(tuple.Item2);
                            }
                            catch (Exception e)
                            {
                                e.LogEx("Timer callback is failed");
                            }
                        });

                        // A negative period, such as the default Timeout.Infinite (-1), cancels
                        // after the first call so the loop ends. A period of 0 fires again at
                        // once.
                        if (_millisecondsPeriod < 0)
                            Cancel();
                        else
                            await Task.Delay(_millisecondsPeriod, Token).ConfigureAwait(false);
                    }
                }
                catch (Exception)
                {

                }
            }, Tuple.Create(_callback, _param), CancellationToken.None,
               TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
               TaskScheduler.Default);
        }

        public void Stop()
        {
            Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancels before the base class disposes the source, so a running loop ends
                // instead of firing again.
                Cancel();
            }
            base.Dispose(disposing);
        }
    }
}
