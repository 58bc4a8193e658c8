// The app assembly under an alias: its DorroTra.Android namespace would hide Android.* in the other tests.
extern alias app;

using System;
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using app::DorroTra.Android;
using app::DorroTra.Android.Views;
using DorroTra.Core.Helpers;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;
using DorroTra.Core.ViewModels;
using Xunit;
using static DorroTra.Tests.AppSession;

namespace DorroTra.Tests
{
    /// <summary>Cards, shipping addresses, their dialogs and pushes on the stand-in phone; each test gets a freshly seeded backend.</summary>
    public class CardsAndAddressesTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own freshly
        /// seeded server, which Dispose shuts down.
        /// </summary>
        private readonly ApiServerFixture _server = new ApiServerFixture();

        public CardsAndAddressesTests()
        {
            // The shared app session is reset so that login or cached lists from an earlier test
            // do not leak into this one.
            AppSession.Reset();
        }

        public void Dispose()
        {
            Phone.Reset();
            _server.Dispose();
        }

        /// <summary>Confirms the alert with that message, then waits for and closes the alert that follows.</summary>
        private static void Confirm(string question, string done)
        {
            // Both alerts are matched by their quoted message text. The question must appear
            // before its positive button is tapped, and the result alert must follow within Shows'
            // wait.
            Assert.True(Shows("message: \"" + question + "\""));
            Phone.Tap("positive");
            Assert.True(Shows("message: \"" + done + "\""));
            Phone.Tap("positive");
        }

        /// <summary>The lines of the n-th row of the list on screen.</summary>
        private static string Row(int n)
        {
            // The screen text marks each row with a "#n" line and indents its content more deeply.
            // For example, if "#1" sits at column 4, the following lines indented by more than 4
            // belong to row 1, and the next "#2" at column 4 ends it.
            var lines = Phone.Screen().Split('\n');
            var start = Array.FindIndex(lines, l => l.Trim() == "#" + n);
            Assert.True(start >= 0, "no row " + n);
            // This is the column of the marker; content lines need more leading whitespace than
            // this.
            var indent = lines[start].IndexOf('#');
            // Leading whitespace is measured as the line's length minus its trimmed length. A
            // marker on the last line yields an empty string.
            return string.Join("\n", lines.Skip(start + 1).TakeWhile(l => l.Length - l.TrimStart().Length > indent));
        }

        private static void PickExpiry(string month, string year)
        {
            // Opens the month/year picker from the expiry field, types both values into its number
            // pickers and confirms. Callers then check the field's formatted text.
            Phone.Tap("edit_text_expiration_date");
            Phone.Type("number_picker_month", month);
            Phone.Type("number_picker_year", year);
            Phone.Tap("button_dialog_month_year_ok");
        }

        [Fact]
        public void CardListMarksDefaultShowsLastFourAndHidesEditingOfPaymentCard()
        {
            // Open waits for the given text; the card ending 1111 is the default card and sits in
            // the first row.
            Open("nav_credit_cards", "**** **** **** 1111");
            var first = Row(0);
            Assert.Contains("value_expires \"09/28\"", first);
            Assert.Contains("value_type \"Visa\"", first);
            // The default card's button is shown disabled, while the other cards offer Set
            // default.
            Assert.Contains("button_set_default \"Default\" (disabled)", first);
            Assert.Contains("button_set_default \"Set default\"", Row(1));
            // The third card is read-only in the list: it has no edit or delete buttons.
            var payment = Row(2);
            Assert.Contains("**** **** **** 0005", payment);
            Assert.DoesNotContain("button_edit_credit_card", payment);
            Assert.DoesNotContain("button_delete", payment);
        }

        [Fact]
        public void AddedCardAppearsInReloadedList()
        {
            Open("nav_credit_cards", "**** **** **** 1111");
            Phone.Tap("button_add_credit_card");
            Assert.True(Shows("title \"" + Strings.AddCard + "\""));
            Phone.Type("edit_text_holder_name", "Lee Park");
            Phone.Type("edit_text_card_number", "4000056655665556");
            Phone.Type("edit_text_cvc", "999");
            Phone.Tap("button_update_create_credit_card");
            Assert.True(Shows("message: \"" + Strings.CreditCardCreated + "\""));
            Phone.Tap("positive");
            // Only the last four digits are shown. After the reload, the new card is expected in
            // the fourth row.
            Assert.True(Shows("**** **** **** 5556"));
            Assert.Contains("Lee Park", Row(3));
        }

        [Fact]
        public void EditedCardTakesPickedExpiryAndCountry()
        {
            Open("nav_credit_cards", "**** **** **** 4444");
            // The #1 suffix taps the edit button of the second row, which is the card ending 4444.
            Phone.Tap("button_edit_credit_card#1");
            // The dialog shows month / four-digit year, while the list shows MM/YY, so 11 and 2028
            // appear as 11/28 once saved.
            Assert.True(Shows("edit_text_expiration_date \"03 / 2027\""));
            PickExpiry("11", "2028");
            Assert.True(Shows("edit_text_expiration_date \"11 / 2028\""));
            Phone.Tap("button_country");
            Phone.Type("edit_text_country_filter", "cana");
            Phone.Tap("Canada");
            Assert.True(Shows("button_country \"Canada\""));
            Phone.Type("edit_text_cvc", "321");
            Phone.Tap("button_update_create_credit_card");
            Assert.True(Shows("message: \"" + Strings.CreditCardUpdated + "\""));
            Phone.Tap("positive");
            Assert.True(Shows("value_expires \"11/28\""));
            // Reopening the edit dialog shows that the country was stored, not just displayed.
            Phone.Tap("button_edit_credit_card#1");
            Assert.True(Shows("button_country \"Canada\""));
        }

        [Fact]
        public void CardDialogShowsValidatorThenServerError()
        {
            Open("nav_credit_cards", "**** **** **** 1111");
            Phone.Tap("button_add_credit_card");
            // An empty add dialog already shows the first validator error and keeps the create
            // button disabled. Each fix moves on to the next error, in the order holder name,
            // number, CVC.
            Assert.True(Shows("text_view_error \"" + Strings.CreditCardValidatorHolderName + "\""));
            Assert.Contains("button_update_create_credit_card \"" + Strings.Create + "\" (disabled)", Phone.Screen());
            Phone.Type("edit_text_holder_name", "Lee Park");
            Assert.True(Shows("text_view_error \"" + Strings.CreditCardValidatorNumber + "\""));
            Phone.Type("edit_text_card_number", "4000056655665556");
            Assert.True(Shows("text_view_error \"" + Strings.CreditCardValidatorCvv + "\""));
            Phone.Type("edit_text_cvc", "999");
            // No error text remains once all three fields are filled.
            Assert.DoesNotContain("text_view_error \"", Phone.Screen());

            // With the server stopped, the save gets no response. The error is expected inside the
            // still-open dialog rather than as an alert.
            _server.Dispose();
            Phone.Tap("button_update_create_credit_card");
            Assert.True(Shows("text_view_error \"" + Strings.ServerEmptyResponse + "\""));
            Assert.Contains("[dialog]", Phone.Screen());
        }

        [Fact]
        public void CardIsDeletedAfterConfirmation()
        {
            Open("nav_credit_cards", "**** **** **** 4444");
            Phone.Tap("button_delete#1");
            Confirm(Strings.AreYouSureYouWantToDeleteThisCard, Strings.CreditCardDeleted);
            Assert.True(Phone.WaitFor(() => !Phone.Screen().Contains("4444")));
            // After the deletion, the payment card ending 0005 moves up into row 1.
            Assert.Contains("**** **** **** 0005", Row(1));

            // Reopened from the menu, the screen shows the cached list, which must have lost the card too.
            Phone.Tap("toolbar");
            Phone.Tap("nav_shipping");
            Assert.True(Shows("value_name \"Sam Miller\""));
            Phone.Tap("toolbar");
            Phone.Tap("nav_credit_cards");
            Assert.True(Shows("**** **** **** 0005"));
            Assert.DoesNotContain("4444", Phone.Screen());
        }

        [Fact]
        public void CardBecomesDefaultAfterConfirmation()
        {
            Open("nav_credit_cards", "**** **** **** 4444");
            // Row order stays the same; only the default marker moves from row 0 to row 1.
            Phone.Tap("button_set_default#1");
            Confirm(Strings.AreYouSureYouWantToSetDefaultCard, Strings.CreditCardSetAsDefault);
            Assert.True(Phone.WaitFor(() => Row(1).Contains("\"Default\" (disabled)")));
            Assert.Contains("\"Set default\"", Row(0));
        }

        [Fact]
        public void LeavingAChangedDialogAsksBeforeDiscarding()
        {
            Open("nav_credit_cards", "**** **** **** 4444");
            Phone.Tap("button_edit_credit_card#1");
            Assert.True(Shows("edit_text_holder_name \"Dana Miller\""));
            Phone.Type("edit_text_holder_name", "Somebody Else");
            // After Back the dialog must still be open, since its cancel button is tapped next and
            // has to ask before discarding the change.
            Phone.Back();
            Phone.Tap("button_cancel");
            Assert.True(Shows(Strings.AreYouSureYouWantToExitWithoutSaving));
            // Negative keeps the dialog open with the edited text.
            Phone.Tap("negative");
            Assert.Contains("\"Somebody Else\"", Phone.Screen());
            Phone.Tap("button_cancel");
            // Positive discards the change: the dialog closes and the list keeps the old holder
            // name.
            Phone.Tap("positive");
            Assert.True(Phone.WaitFor(() => !Phone.Screen().Contains("[dialog]")));
            Assert.Contains("\"Dana Miller\"", Row(1));

            // A freshly opened, untouched add dialog closes on cancel without any question.
            Phone.Tap("button_add_credit_card");
            Phone.Tap("button_cancel");
            Assert.True(Phone.WaitFor(() => !Phone.Screen().Contains("[dialog]")));
        }

        [Fact]
        public void UnchangedEditDialogClosesOnCancel()
        {
            Open("nav_shipping", "value_name \"Sam Miller\"");
            Phone.Tap("button_edit#1");
            Assert.True(Shows("edit_text_ship_first_name \"Sam\""));
            // Nothing was changed, so cancel closes the dialog without the discard question.
            Phone.Tap("button_cancel");
            Assert.True(Phone.WaitFor(() => !Phone.Screen().Contains("[dialog]")));
        }

        [Fact]
        public void AddressListShowsNameAddressAndDefault()
        {
            Open("nav_shipping", "value_name \"Sam Miller\"");
            var first = Row(0);
            // The address is shown on two lines, and the line break appears escaped as \n in the
            // screen text.
            Assert.Contains("value_address \"100 Market St, Suite 400\\nSan Francisco, CA 94105, US\"", first);
            Assert.Contains("button_set_default \"Default\" (disabled)", first);
            Assert.Contains("button_set_default \"Set default\"", Row(1));
        }

        [Fact]
        public void AddedAddressAppearsInReloadedList()
        {
            Open("nav_shipping", "value_name \"Sam Miller\"");
            Phone.Tap("button_add_shipping");
            Assert.True(Shows("title \"" + Strings.AddShipping + "\""));
            Phone.Type("edit_text_ship_first_name", "Lee");
            Phone.Type("edit_text_ship_last_name", "Park");
            Phone.Type("edit_text_phone", "4155550111");
            // The shipping validator accepts address type 1 and rejects 0.
            Phone.Type("edit_text_address_type", "1");
            Phone.Type("edit_text_zip", "10001");
            Phone.Type("edit_text_city", "New York");
            Phone.Type("edit_text_address", "5 Main St");
            Phone.Tap("button_update_create_shipping");
            Assert.True(Shows("message: \"" + Strings.CustomerShippingCreated + "\""));
            Phone.Tap("positive");
            Assert.True(Shows("value_name \"Lee Park\""));
            // After the reload, the new address is expected in the third row.
            Assert.Contains("5 Main St", Row(2));
        }

        [Fact]
        public void EditedAddressIsSavedAndShown()
        {
            Open("nav_shipping", "value_name \"Sam Miller\"");
            Phone.Tap("button_edit#1");
            Assert.True(Shows("edit_text_ship_first_name \"Sam\""));
            Phone.Type("edit_text_city", "Oakland");
            Phone.Tap("button_update_create_shipping");
            Assert.True(Shows("message: \"" + Strings.CustomerShippingUpdated + "\""));
            Phone.Tap("positive");
            // WaitFor polls, because the reloaded row may only appear some time after the alert is
            // closed.
            Assert.True(Phone.WaitFor(() => Row(1).Contains("Oakland")));
        }

        [Fact]
        public void AddressIsDeletedAfterConfirmation()
        {
            Open("nav_shipping", "value_name \"Sam Miller\"");
            Phone.Tap("button_delete#1");
            Confirm(Strings.AreYouSureYouWantToDeleteThisShipping, Strings.ShippingDeleted);
            // The check covers the whole screen, so no other row may show that name either.
            Assert.True(Phone.WaitFor(() => !Phone.Screen().Contains("Sam Miller")));
        }

        [Fact]
        public void AddressBecomesDefaultAfterConfirmation()
        {
            Open("nav_shipping", "value_name \"Sam Miller\"");
            Phone.Tap("button_set_default#1");
            Confirm(Strings.AreYouSureYouWantToSetDefaultShipping, Strings.CustomerShippingSetAsDefault);
            Assert.True(Phone.WaitFor(() => Row(1).Contains("\"Default\" (disabled)")));
            Assert.Contains("\"Set default\"", Row(0));
        }

        [Fact]
        public void CountryFilterMatchesWordStartsAndPickReturnsTheCountry()
        {
            Open("nav_shipping", "value_name \"Sam Miller\"");
            Phone.Tap("button_add_shipping");
            Phone.Tap("button_ship_country");
            Assert.True(Shows("title \"" + Strings.CountryTitle + "\""));
            // Matching is by the start of a word: "ger" finds Germany but not Niger, where it sits
            // mid-word, and "king" finds the second word of United Kingdom.
            Phone.Type("edit_text_country_filter", "ger");
            var screen = Phone.Screen();
            Assert.Contains("\"Germany\"", screen);
            Assert.DoesNotContain("\"Niger\"", screen);
            Phone.Type("edit_text_country_filter", "king");
            Assert.True(Shows("\"United Kingdom\""));
            Phone.Tap("United Kingdom");
            Assert.True(Shows("button_ship_country \"United Kingdom\""));
        }

        [Fact]
        public void NewPushTokenIsSentWithTheNextRequest()
        {
            Open("nav_credit_cards", "**** **** **** 1111");
            // The new token is stored and flagged as pending until a request carries it to the
            // server.
            Phone.Token("token-42");
            Assert.Equal("token-42", Settings.PushToken);
            Assert.True(Settings.PushTokenNeedToBeUpdated);
            Phone.Tap("toolbar");
            Assert.True(Shows("nav_shipping"));
            // Opening shipping makes a server request, which is expected to send the token and
            // clear the flag.
            Phone.Tap("nav_shipping");
            Assert.True(Phone.WaitFor(() => !Settings.PushTokenNeedToBeUpdated));
        }

        [Fact]
        public void PushShowsNotificationThatOpensMainView()
        {
            // The app assembly is launched fresh and starts on its login screen.
            Phone.Launch(typeof(Setup).Assembly);
            Assert.True(Shows("edit_text_username"));
            Phone.Push(new Dictionary<string, string> { ["title"] = "Sale", ["body"] = "<b>Half</b> price" });
            // The HTML body is shown as plain text in notification 100.
            Assert.True(Shows("[notification 100] \"Sale\" | \"Half price\""));
            Phone.Back();
            // Back followed by the positive button closes the app, leaving no top activity;
            // tapping the notification must then start MainView.
            Phone.Tap("positive");
            Assert.Null(Phone.TopActivity);
            Phone.TapNotification();
            Assert.True(Phone.WaitFor(() => Phone.TopActivity is MainView));
            // The push data reaches MainView through its intent extras.
            Assert.Equal("Sale", Phone.TopActivity.Intent.Extras.GetString("title"));
        }

        [Fact]
        public void NotificationOfASecondPushOpensWithThatPush()
        {
            Phone.Launch(typeof(Setup).Assembly);
            Assert.True(Shows("edit_text_username"));
            Phone.Push(new Dictionary<string, string> { ["title"] = "Sale", ["body"] = "Half price" });
            // Two pushes arrive before the tap, and the notification must open with the later
            // push's data rather than the first.
            Phone.Push(new Dictionary<string, string> { ["title"] = "Offer", ["body"] = "New plans" });
            Phone.Back();
            Phone.Tap("positive");
            Phone.TapNotification();
            Assert.True(Phone.WaitFor(() => Phone.TopActivity is MainView));
            Assert.Equal("Offer", Phone.TopActivity.Intent.Extras.GetString("title"));
        }
    }
}
