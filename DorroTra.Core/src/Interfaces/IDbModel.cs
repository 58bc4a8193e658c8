namespace DorroTra.Core.Interfaces
{
    /// <summary>
    /// Marks a model that is stored by id.
    /// </summary>
    public interface IDbModel
    {
    }

    /// <summary>
    /// Marks a server reply that carries a payload of type T.
    /// </summary>
    public interface IResponseModel<T>
    {
    }
}
