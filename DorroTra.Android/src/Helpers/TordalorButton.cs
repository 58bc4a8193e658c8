/*
 * Four named values, Contracts, Invoices, PersonalInfo and Notification, implicitly numbered 0 to
 * 3.
 */
namespace DorroTra.Android.Helpers
{
    public enum TordalorButton
    {
        Contracts,
        Invoices,
        PersonalInfo,
        Notification
    }
}
