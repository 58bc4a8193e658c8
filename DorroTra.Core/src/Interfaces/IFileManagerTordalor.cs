namespace DorroTra.Core.Interfaces
{
    /// <summary>
    /// The app's file cache on the device.
    /// </summary>
    public interface IFileManagerTordalor
    {
        string GetPathFileFromName(string fileName, bool inInternalCache);
        string SaveFile(string fileName, bool inInternalCache, byte[] bytes);
    }
}
