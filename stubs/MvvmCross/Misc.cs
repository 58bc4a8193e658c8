// Stand-in for MvvmCross (core): exceptions, logging, colour, singleton, main-thread dispatch. Written from this repository's callers; not the real library.
using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Exceptions;

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message)
        {
        }
    }

    public static class MvxExceptionExtensions
    {
        /// <summary>Type, message and stack trace of the exception and of each inner exception.</summary>
        public static string ToLongString(this Exception exception)
        {
            var sb = new StringBuilder();
            for (var e = exception; e != null; e = e.InnerException)
            {
                if (sb.Length > 0)
                    sb.AppendLine("---> Inner exception:");
                sb.Append(e.GetType().FullName).Append(": ").AppendLine(e.Message);
                if (e.StackTrace != null)
                    sb.AppendLine(e.StackTrace);
            }
            return sb.ToString();
        }
    }
}

namespace MvvmCross.Logging
{
    public interface IMvxLogProvider
    {
    }

    /// <summary>The log provider the platform setup registers (MvvmCrossLib's BaseViewModel resolves it).</summary>
    public class MvxLogProvider : IMvxLogProvider
    {
    }
}

namespace MvvmCross.UI
{
    public struct MvxColor
    {
        public MvxColor(int red, int green, int blue, int alpha = 255)
        {
            R = red;
            G = green;
            B = blue;
            A = alpha;
        }

        public int R { get; }
        public int G { get; }
        public int B { get; }
        public int A { get; }
    }
}

namespace MvvmCross.Base
{
    /// <summary>Keeps the last constructed instance in Instance.</summary>
    public abstract class MvxSingleton<TInterface> where TInterface : class
    {
        public static TInterface Instance { get; private set; }

        protected MvxSingleton()
        {
            Instance = this as TInterface;
        }
    }

    /// <summary>
    /// Runs an action on the platform's main (UI) thread. The platform sets
    /// MvxMainThreadDispatcher.Instance; an implementation runs the action inline when already on
    /// the main thread, otherwise posts it and completes the task once it has run.
    /// </summary>
    public interface IMvxMainThreadDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
    }

    public static class MvxMainThreadDispatcher
    {
        /// <summary>Null means there is no main thread: actions run directly on the calling thread.</summary>
        public static IMvxMainThreadDispatcher Instance { get; set; }
    }

    public abstract class MvxMainThreadDispatchingObject
    {
        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            InvokeOnMainThreadAsync(action, maskExceptions);
        }

        protected Task InvokeOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            var dispatcher = MvxMainThreadDispatcher.Instance;
            if (dispatcher != null)
                return dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
            try
            {
                action();
            }
            catch (Exception e) when (maskExceptions)
            {
                Trace.WriteLine("Exception masked on main thread action: " + e.ToLongString());
            }
            return Task.CompletedTask;
        }
    }
}
