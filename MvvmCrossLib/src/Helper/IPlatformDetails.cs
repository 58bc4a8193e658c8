/*
 * Reports the running platform, both as an OsEnum and as a name string.
 */
using MvvmCrossLib.Helper.Logs.QuasaVik;

namespace MvvmCrossLib.Helper
{
    public interface IPlatformDetails
    {
        OsEnum Os { get; }

        string GetNameOS();
    }
}
