namespace DorroTra.Core.Services
{
    /// <summary>
    /// Told by the API services when the server rejects the token (error code 401).
    /// </summary>
    public interface IApiListener
    {
        void OnInvalidAuthentication();
    }
}
