/*
 * Declares no members; the container resolves it to BasePartnerClient.
 */
namespace GALREVAN.BaseContact.Client
{
    public interface IBasePartnerClient
    {
    }
}
