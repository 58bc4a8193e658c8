using System.Globalization;
using System.Resources;

namespace DorroTra.Core.Resources
{
    /// <summary>
    /// Strongly typed access to Strings.resx, written by hand in the form of the
    /// PublicResXFileCodeGenerator output (no designer generator runs under dotnet build).
    /// </summary>
    public class Strings
    {
        public static ResourceManager ResourceManager { get; } = new ResourceManager("DorroTra.Core.Resources.Strings", typeof(Strings).Assembly);

        public static CultureInfo Culture { get; set; }

        public static string AccountTitle => ResourceManager.GetString("AccountTitle", Culture);
        public static string AddCard => ResourceManager.GetString("AddCard", Culture);
        public static string AddShipping => ResourceManager.GetString("AddShipping", Culture);
        public static string AlertNoPdfViewer => ResourceManager.GetString("AlertNoPdfViewer", Culture);
        public static string AreYouSureYouWantToDeleteThisCard => ResourceManager.GetString("AreYouSureYouWantToDeleteThisCard", Culture);
        public static string AreYouSureYouWantToDeleteThisShipping => ResourceManager.GetString("AreYouSureYouWantToDeleteThisShipping", Culture);
        public static string AreYouSureYouWantToExit => ResourceManager.GetString("AreYouSureYouWantToExit", Culture);
        public static string AreYouSureYouWantToExitWithoutSaving => ResourceManager.GetString("AreYouSureYouWantToExitWithoutSaving", Culture);
        public static string AreYouSureYouWantToSetDefaultCard => ResourceManager.GetString("AreYouSureYouWantToSetDefaultCard", Culture);
        public static string AreYouSureYouWantToSetDefaultShipping => ResourceManager.GetString("AreYouSureYouWantToSetDefaultShipping", Culture);
        public static string Cancel => ResourceManager.GetString("Cancel", Culture);
        public static string CantDeleteCreditCard => ResourceManager.GetString("CantDeleteCreditCard", Culture);
        public static string CantDeleteShipping => ResourceManager.GetString("CantDeleteShipping", Culture);
        public static string CantSetCreditCardAsDefault => ResourceManager.GetString("CantSetCreditCardAsDefault", Culture);
        public static string CantSetCustomerShippingAsDefault => ResourceManager.GetString("CantSetCustomerShippingAsDefault", Culture);
        public static string ContractInvoiceCreated => ResourceManager.GetString("ContractInvoiceCreated", Culture);
        public static string ContractInvoiceForMonth => ResourceManager.GetString("ContractInvoiceForMonth", Culture);
        public static string ContractInvoiceMrc => ResourceManager.GetString("ContractInvoiceMrc", Culture);
        public static string ContractInvoiceOptional => ResourceManager.GetString("ContractInvoiceOptional", Culture);
        public static string ContractInvoiceOverage => ResourceManager.GetString("ContractInvoiceOverage", Culture);
        public static string ContractInvoicePaid => ResourceManager.GetString("ContractInvoicePaid", Culture);
        public static string ContractInvoicePastDue => ResourceManager.GetString("ContractInvoicePastDue", Culture);
        public static string ContractInvoiceRollover => ResourceManager.GetString("ContractInvoiceRollover", Culture);
        public static string ContractInvoiceSurcharge => ResourceManager.GetString("ContractInvoiceSurcharge", Culture);
        public static string ContractInvoiceTerminationFee => ResourceManager.GetString("ContractInvoiceTerminationFee", Culture);
        public static string ContractInvoiceTotal => ResourceManager.GetString("ContractInvoiceTotal", Culture);
        public static string ContractNoData => ResourceManager.GetString("ContractNoData", Culture);
        public static string ContractUsageCallType => ResourceManager.GetString("ContractUsageCallType", Culture);
        public static string ContractUsageCalledNumber => ResourceManager.GetString("ContractUsageCalledNumber", Culture);
        public static string ContractUsageDate => ResourceManager.GetString("ContractUsageDate", Culture);
        public static string ContractUsagePrice => ResourceManager.GetString("ContractUsagePrice", Culture);
        public static string ContractUsageTotal => ResourceManager.GetString("ContractUsageTotal", Culture);
        public static string ContractUsageUsed => ResourceManager.GetString("ContractUsageUsed", Culture);
        public static string ContractsTitle => ResourceManager.GetString("ContractsTitle", Culture);
        public static string ContractsUsage => ResourceManager.GetString("ContractsUsage", Culture);
        public static string CountryTitle => ResourceManager.GetString("CountryTitle", Culture);
        public static string Create => ResourceManager.GetString("Create", Culture);
        public static string Created => ResourceManager.GetString("Created", Culture);
        public static string CreditCardCreated => ResourceManager.GetString("CreditCardCreated", Culture);
        public static string CreditCardDeleted => ResourceManager.GetString("CreditCardDeleted", Culture);
        public static string CreditCardNoData => ResourceManager.GetString("CreditCardNoData", Culture);
        public static string CreditCardSetAsDefault => ResourceManager.GetString("CreditCardSetAsDefault", Culture);
        public static string CreditCardUpdated => ResourceManager.GetString("CreditCardUpdated", Culture);
        public static string CreditCardValidatorCvv => ResourceManager.GetString("CreditCardValidatorCvv", Culture);
        public static string CreditCardValidatorExpirationDate => ResourceManager.GetString("CreditCardValidatorExpirationDate", Culture);
        public static string CreditCardValidatorHolderName => ResourceManager.GetString("CreditCardValidatorHolderName", Culture);
        public static string CreditCardValidatorNumber => ResourceManager.GetString("CreditCardValidatorNumber", Culture);
        public static string CreditCardsTitle => ResourceManager.GetString("CreditCardsTitle", Culture);
        public static string CustomerShippingCreated => ResourceManager.GetString("CustomerShippingCreated", Culture);
        public static string CustomerShippingSetAsDefault => ResourceManager.GetString("CustomerShippingSetAsDefault", Culture);
        public static string CustomerShippingUpdated => ResourceManager.GetString("CustomerShippingUpdated", Culture);
        public static string DashboardAlertNoBrowser => ResourceManager.GetString("DashboardAlertNoBrowser", Culture);
        public static string DashboardStartingFrom => ResourceManager.GetString("DashboardStartingFrom", Culture);
        public static string DashboardTitle => ResourceManager.GetString("DashboardTitle", Culture);
        public static string Default => ResourceManager.GetString("Default", Culture);
        public static string Delete => ResourceManager.GetString("Delete", Culture);
        public static string Device => ResourceManager.GetString("Device", Culture);
        public static string Edit => ResourceManager.GetString("Edit", Culture);
        public static string EditCardTitle => ResourceManager.GetString("EditCardTitle", Culture);
        public static string EditShipping => ResourceManager.GetString("EditShipping", Culture);
        public static string EquipPrice => ResourceManager.GetString("EquipPrice", Culture);
        public static string InclData => ResourceManager.GetString("InclData", Culture);
        public static string InclMins => ResourceManager.GetString("InclMins", Culture);
        public static string Included => ResourceManager.GetString("Included", Culture);
        public static string Includes => ResourceManager.GetString("Includes", Culture);
        public static string LoginRequestFail => ResourceManager.GetString("LoginRequestFail", Culture);
        public static string LoginTitle => ResourceManager.GetString("LoginTitle", Culture);
        public static string Logout => ResourceManager.GetString("Logout", Culture);
        public static string MenuCreditCards => ResourceManager.GetString("MenuCreditCards", Culture);
        public static string MenuMyContract => ResourceManager.GetString("MenuMyContract", Culture);
        public static string Monthly => ResourceManager.GetString("Monthly", Culture);
        public static string Name => ResourceManager.GetString("Name", Culture);
        public static string NewPasswordSubmitted => ResourceManager.GetString("NewPasswordSubmitted", Culture);
        public static string No => ResourceManager.GetString("No", Culture);
        public static string NoData => ResourceManager.GetString("NoData", Culture);
        public static string Ok => ResourceManager.GetString("Ok", Culture);
        public static string Optional => ResourceManager.GetString("Optional", Culture);
        public static string OrderDetailTitle => ResourceManager.GetString("OrderDetailTitle", Culture);
        public static string OrderNoData => ResourceManager.GetString("OrderNoData", Culture);
        public static string OrderType => ResourceManager.GetString("OrderType", Culture);
        public static string Orders => ResourceManager.GetString("Orders", Culture);
        public static string OrdersAlertPermission => ResourceManager.GetString("OrdersAlertPermission", Culture);
        public static string OrdersButtonDetail => ResourceManager.GetString("OrdersButtonDetail", Culture);
        public static string OrdersTitle => ResourceManager.GetString("OrdersTitle", Culture);
        public static string PlanName => ResourceManager.GetString("PlanName", Culture);
        public static string PrepaidNoData => ResourceManager.GetString("PrepaidNoData", Culture);
        public static string PrepaidTitle => ResourceManager.GetString("PrepaidTitle", Culture);
        public static string Prepaids => ResourceManager.GetString("Prepaids", Culture);
        public static string Price => ResourceManager.GetString("Price", Culture);
        public static string Profile => ResourceManager.GetString("Profile", Culture);
        public static string Qty => ResourceManager.GetString("Qty", Culture);
        public static string RecurringFee => ResourceManager.GetString("RecurringFee", Culture);
        public static string ServerEmptyResponse => ResourceManager.GetString("ServerEmptyResponse", Culture);
        public static string SetDefault => ResourceManager.GetString("SetDefault", Culture);
        public static string Shipping => ResourceManager.GetString("Shipping", Culture);
        public static string ShippingAddress => ResourceManager.GetString("ShippingAddress", Culture);
        public static string ShippingDefaultNo => ResourceManager.GetString("ShippingDefaultNo", Culture);
        public static string ShippingDefaultYes => ResourceManager.GetString("ShippingDefaultYes", Culture);
        public static string ShippingDeleted => ResourceManager.GetString("ShippingDeleted", Culture);
        public static string ShippingNoData => ResourceManager.GetString("ShippingNoData", Culture);
        public static string ShippingTitle => ResourceManager.GetString("ShippingTitle", Culture);
        public static string ShippingValidatorAddress => ResourceManager.GetString("ShippingValidatorAddress", Culture);
        public static string ShippingValidatorAddressType => ResourceManager.GetString("ShippingValidatorAddressType", Culture);
        public static string ShippingValidatorCity => ResourceManager.GetString("ShippingValidatorCity", Culture);
        public static string ShippingValidatorCountry => ResourceManager.GetString("ShippingValidatorCountry", Culture);
        public static string ShippingValidatorFirstName => ResourceManager.GetString("ShippingValidatorFirstName", Culture);
        public static string ShippingValidatorLastName => ResourceManager.GetString("ShippingValidatorLastName", Culture);
        public static string ShippingValidatorPhone => ResourceManager.GetString("ShippingValidatorPhone", Culture);
        public static string ShippingValidatorZip => ResourceManager.GetString("ShippingValidatorZip", Culture);
        public static string SomethingWentWrong => ResourceManager.GetString("SomethingWentWrong", Culture);
        public static string Surcharge => ResourceManager.GetString("Surcharge", Culture);
        public static string TitleSelectAppToOpenInvoice => ResourceManager.GetString("TitleSelectAppToOpenInvoice", Culture);
        public static string Total => ResourceManager.GetString("Total", Culture);
        public static string Update => ResourceManager.GetString("Update", Culture);
        public static string UsageNotificationUpdated => ResourceManager.GetString("UsageNotificationUpdated", Culture);
        public static string UsedData => ResourceManager.GetString("UsedData", Culture);
        public static string UsedMins => ResourceManager.GetString("UsedMins", Culture);
        public static string Yes => ResourceManager.GetString("Yes", Culture);
        public static string Zip => ResourceManager.GetString("Zip", Culture);
    }
}
