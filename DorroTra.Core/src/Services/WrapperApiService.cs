/*
 * Declares an abstract class that adds no members of its own to CredentialsApiService.
 */
namespace DorroTra.Core.Services
{
    public abstract class WrapperApiService : CredentialsApiService
    {
    }
}
