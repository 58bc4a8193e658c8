/*
 * Tests the core rules without a phone or server: the card, shipping, usage-limit and password
 * validators, the date converter, change hashes and the login command's enabled state. Each
 * validator is expected to return the message of its first failing check, or an empty string when
 * every check passes. Shipping, limit, hash and date inputs are deserialized with Json.NET from
 * the server's field names, so those tests also go through the models' JSON mappings.
 */
using System;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DorroTra.Tests
{
    public class ValidatorTests
    {
        /// <summary>
        /// Each row breaks one field of an otherwise valid card. expectedKey names a resource
        /// string, and null means the card is valid and the message is empty.
        /// </summary>
        [Theory]
        [InlineData("", "4111", "123", "01", "2027", nameof(Strings.CreditCardValidatorHolderName))]
        [InlineData("Ann Lee", null, "123", "01", "2027", nameof(Strings.CreditCardValidatorNumber))]
        [InlineData("Ann Lee", "4111", "", "01", "2027", nameof(Strings.CreditCardValidatorCvv))]
        [InlineData("Ann Lee", "4111", "123", "13", "2027", nameof(Strings.CreditCardValidatorExpirationDate))]
        [InlineData("Ann Lee", "4111", "123", "01", "", nameof(Strings.CreditCardValidatorExpirationDate))]
        [InlineData("Ann Lee", "4111", "123", "01", "2010", null)]
        public void CreditCardReportsFirstFailingField(string holder, string number, string cvv, string month, string year, string expectedKey)
        {
            // Month 13 and an empty year both fail the expiry check, while the past year 2010
            // still passes.
            var card = new CreditCard { HolderName = holder, CcNum = number, Cvv = cvv, Month = month, Year = year };

            // The expected text is looked up through the resource manager, so it matches in
            // whatever UI culture the test runs.
            Assert.Equal(expectedKey == null ? "" : Strings.ResourceManager.GetString(expectedKey), CreditCardValidator.Validate(card));
        }

        /// <summary>
        /// Each row replaces one field of a valid shipping JSON: empty or null text, address type 0
        /// and country -1 are rejected, while an empty second address line is allowed.
        /// </summary>
        [Theory]
        [InlineData("ship_first_name", "", nameof(Strings.ShippingValidatorFirstName))]
        [InlineData("ship_last_name", null, nameof(Strings.ShippingValidatorLastName))]
        [InlineData("ship_phone", "", nameof(Strings.ShippingValidatorPhone))]
        [InlineData("ship_address_type", 0, nameof(Strings.ShippingValidatorAddressType))]
        [InlineData("ship_id_country", -1, nameof(Strings.ShippingValidatorCountry))]
        [InlineData("ship_zip", "", nameof(Strings.ShippingValidatorZip))]
        [InlineData("ship_city", "", nameof(Strings.ShippingValidatorCity))]
        [InlineData("ship_address1", "", nameof(Strings.ShippingValidatorAddress))]
        [InlineData("ship_address2", "", null)]
        public void ShippingReportsMissingField(string key, object value, string expectedKey)
        {
            // Json.NET accepts the unquoted names and single-quoted strings here, and this base
            // object passes validation on its own.
            var json = JObject.Parse(@"{ship_first_name:'Ann',ship_last_name:'Lee',ship_phone:'5551234567',ship_address_type:1,
                ship_id_country:211,ship_zip:'10001',ship_city:'New York',ship_address1:'1 Main St',ship_address2:'Apt 2'}");
            // A null value becomes an explicit JSON null, so the model's property ends up null
            // rather than keeping the base value.
            json[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);

            string message = ShippingValidator.Validate(json.ToObject<CustomerShipping>());

            Assert.Equal(expectedKey == null ? "" : Strings.ResourceManager.GetString(expectedKey), message);
        }

        /// <summary>
        /// The literal null deserializes to a null object and {} to defaults, and both are valid.
        /// 100 is the highest percentage allowed, and any negative value fails.
        /// </summary>
        [Theory]
        [InlineData("null", "")]
        [InlineData("{}", "")]
        [InlineData("{rent_percent_limit_alarm:100,contract_percent_limit_step:100,prepaid_percent_limit_alarm:100}", "")]
        [InlineData("{rent_percent_limit_alarm:101}", "Rent percentage alarm must be less or equal to 100")]
        [InlineData("{rent_percent_limit_alarm:-1}", "Rent percentage alarm must be positive")]
        [InlineData("{rent_percent_limit_step:101}", "Rent percentage step must be less or equal to 100")]
        [InlineData("{rent_percent_limit_step:-1}", "Rent percentage step must be positive")]
        [InlineData("{rent_sum_limit_alarm:-0.5}", "Rent spending limit must be positive")]
        [InlineData("{rent_sum_limit_step:-1}", "Rent spending step must be positive")]
        [InlineData("{contract_percent_limit_alarm:101}", "Contract percentage alarm must be less or equal to 100")]
        [InlineData("{contract_percent_limit_alarm:-1}", "Contract percentage alarm must be positive")]
        [InlineData("{contract_percent_limit_step:101}", "Contract percentage step must be less or equal to 100")]
        [InlineData("{contract_percent_limit_step:-1}", "Contract percentage step must be positive")]
        [InlineData("{contract_sum_limit_alarm:-1}", "Contract spending limit must be positive")]
        [InlineData("{contract_sum_limit_step:-1}", "Contract spending step must be positive")]
        [InlineData("{prepaid_percent_limit_alarm:-1}", "Prepaid percentage alarm must be positive")]
        [InlineData("{prepaid_percent_limit_step:-1}", "Prepaid percentage step must be positive")]
        [InlineData("{rent_percent_limit_step:-1,contract_percent_limit_alarm:101}", "Rent percentage step must be positive")]
        public void NotificationReportsFirstBrokenLimit(string json, string expected)
        {
            // The last row breaks two limits and expects the rent step message, so the rent checks
            // run before the contract checks.
            Assert.Equal(expected, NotificationValidator.Validate(JsonConvert.DeserializeObject<UsageLimitNotification>(json)));
        }

        [Fact]
        public void FieldsLeftNullByTheServerStillTellAChange()
        {
            // The fields arrive as explicit nulls; filling one of them must change the hash, so a
            // null field cannot drop out of it.
            var card = JsonConvert.DeserializeObject<CreditCard>("{id:1,cc_address2:null}");
            var address = JsonConvert.DeserializeObject<CustomerShipping>("{id:1,ship_company:null,ship_phone:null,ship_zip:null,ship_address2:null}");
            double cardHash = card.GetHash(), addressHash = address.GetHash();

            card.CcAddress2 = "Apt 2";
            address.ShipAddress2 = "Apt 2";

            Assert.NotEqual(cardHash, card.GetHash());
            Assert.NotEqual(addressHash, address.GetHash());
        }

        [Fact]
        public void CustomerWithoutIndustriesShowsNone()
        {
            // An empty industries array must yield a null Industry.
            Assert.Null(JsonConvert.DeserializeObject<Customer>("{industries:[]}").Industry);
        }

        /// <summary>
        /// The rows follow the check order: current password, then new password, then 32 characters
        /// as the maximum (33 fails), then an exact, case-sensitive match of the repeat.
        /// </summary>
        [Theory]
        [InlineData("", "new", "new", "Current password is required")]
        [InlineData("old", null, null, "New password is required")]
        [InlineData("old", "123456789012345678901234567890123", "123456789012345678901234567890123", "New password must be at most 32 characters")]
        [InlineData("old", "new", "neW", "Passwords do not match")]
        [InlineData("old", "12345678901234567890123456789012", "12345678901234567890123456789012", "")]
        public void AccountPasswordChange(string oldPassword, string newPassword, string repeated, string expected)
        {
            Assert.Equal(expected, AccountValidator.Validate(oldPassword, newPassword, repeated));
        }
    }

    public class BadDateFixingConverterTests
    {
        /// <summary>
        /// Space-separated date-times and plain dates both parse, while the zero date and null mean
        /// no date.
        /// </summary>
        [Theory]
        [InlineData("\"2024-03-05 10:20:30\"", "2024-03-05T10:20:30")]
        [InlineData("\"2024-03-05\"", "2024-03-05T00:00:00")]
        [InlineData("\"0000-00-00\"", null)]
        [InlineData("null", null)]
        public void BrokenDatesBecomeNullOrMinValue(string date, string expected)
        {
            DateTime? expectedDate = expected == null ? (DateTime?)null : DateTime.Parse(expected);

            // Invoice's Created is nullable, whereas Order's Created falls back to
            // DateTime.MinValue, which the second assert checks.
            var invoice = JsonConvert.DeserializeObject<Invoice>("{\"id\":1,\"Created\":" + date + "}");
            var order = JsonConvert.DeserializeObject<Order>("{\"id\":1,\"created\":" + date + "}");

            Assert.Equal(expectedDate, invoice.Created);
            Assert.Equal(expectedDate ?? DateTime.MinValue, order.Created);
        }
    }

    public class LoginCommandTests
    {
        /// <summary>
        /// Whitespace-only fields count as empty, so only the last row enables the command.
        /// </summary>
        [Theory]
        [InlineData("", "", false)]
        [InlineData("ann@example.com", "", false)]
        [InlineData("", "secret", false)]
        [InlineData("  ", "secret", false)]
        [InlineData("ann@example.com", " ", false)]
        [InlineData("ann@example.com", "secret", true)]
        public void EnabledOnlyWhenBothFieldsHoldText(string username, string password, bool enabled)
        {
            // Null is passed as the constructor's dependency, since only CanExecute is called.
            var viewModel = new LoginViewModel(null) { Username = username, Password = password };

            Assert.Equal(enabled, viewModel.LoginCommand.CanExecute(null));
        }
    }
}
