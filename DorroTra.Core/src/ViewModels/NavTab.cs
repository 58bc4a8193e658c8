namespace DorroTra.Core.ViewModels
{
    /// <summary>
    /// Tab of the bottom navigation that is current; Blank means none.
    /// </summary>
    public enum NavTab
    {
        Blank,
        Account,
        Dashboard,
        Orders,
        Contract,
        Prepaids,
        CreditCards,
        ShippingAddresses,
        Menu,
        Customers,
        Products,
        Services,
        Kits,
        Bundles,
        Customer
    }

    /// <summary>
    /// Which list the contracts screen shows; Contract comes first so it is the default.
    /// </summary>
    public enum PressedButton
    {
        Contract,
        Invoices
    }
}
