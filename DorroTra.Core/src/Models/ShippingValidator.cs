/*
 * Checks a CustomerShipping for required fields. It returns the message for the first field that
 * fails, or an empty string when all pass, so callers test the result for emptiness.
 */
using DorroTra.Core.Resources;

namespace DorroTra.Core.Models
{
    public static class ShippingValidator
    {
        public static string Validate(CustomerShipping shipping)
        {
            // A null shipping returns empty, the same result as a valid one.
            if (shipping == null)
            {
                return string.Empty;   
            }
            // Checks run in a fixed order and stop at the first failure, so with both names empty
            // only the first-name message is returned. IsNullOrEmpty lets whitespace-only text
            // pass.
            if (string.IsNullOrEmpty(shipping.ShipFirstName))
            {
                return Strings.ShippingValidatorFirstName;   
            }
            if (string.IsNullOrEmpty(shipping.ShipLastName))
            {
                return Strings.ShippingValidatorLastName;   
            }
            if(string.IsNullOrEmpty(shipping.ShipPhone))
            {
                return Strings.ShippingValidatorPhone;   
            }
            // Address type and country must be above zero, so 0, the int default, fails.
            if (shipping.ShipAddressType <= 0)
            {
                return Strings.ShippingValidatorAddressType;   
            }
            if (shipping.ShipIdCountry <= 0)
            {
                return Strings.ShippingValidatorCountry;   
            }
            if (string.IsNullOrEmpty(shipping.ShipZip))
            {
                return Strings.ShippingValidatorZip;   
            }
            if (string.IsNullOrEmpty(shipping.ShipCity))
            {
                return Strings.ShippingValidatorCity;   
            }
            if (string.IsNullOrEmpty(shipping.ShipAddress1))
            {
                return Strings.ShippingValidatorAddress;   
            }
            return string.Empty;
        }
    }
}
