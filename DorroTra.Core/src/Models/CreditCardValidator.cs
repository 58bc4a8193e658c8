/*
 * Checks a credit card and returns the localized message for the first rule it breaks, or an empty
 * string when every check passes or the card is null. The holder name, number and CVV must not be
 * empty, and Year and Month must form a real date.
 */
using System;
using DorroTra.Core.Resources;

namespace DorroTra.Core.Models
{
    public static class CreditCardValidator
    {
        public static string Validate(CreditCard creditCard)
        {
            if (creditCard == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(creditCard.HolderName))
            {
                return Strings.CreditCardValidatorHolderName;
            }
            if (string.IsNullOrEmpty(creditCard.CcNum))
            {
                return Strings.CreditCardValidatorNumber;
            }
            if (string.IsNullOrEmpty(creditCard.Cvv))
            {
                return Strings.CreditCardValidatorCvv;
            }

            try
            {
                // A string that fails to parse leaves 0. A year or month of 0, or a month such as
                // 13, makes the DateTime constructor throw, which leads to the expiration-date
                // message.
                int.TryParse(creditCard.Year, out int year);
                int.TryParse(creditCard.Month, out int month);
                DateTime d = new DateTime(year, month, 1);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return Strings.CreditCardValidatorExpirationDate;
            }

            return string.Empty;
        }
    }
}
