namespace DorroTra.Core.Interfaces
{
    /// <summary>
    /// Told by a view model once the model it loads is ready.
    /// </summary>
    public interface IRequestCompletedListener
    {
        void OnRequestCompleted();
    }
}
