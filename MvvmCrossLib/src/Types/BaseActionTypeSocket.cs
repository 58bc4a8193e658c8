/*
 * Holds the "connect" string as a shared constant for socket action types.
 */
namespace MvvmCrossLib.Types
{
    public class BaseActionTypeSocket
    {
        public const string CONNECT = "connect";
    }
}
