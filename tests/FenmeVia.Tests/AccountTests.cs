using System.Linq;
using Xunit;

namespace FenmeVia.Tests
{
    /// <summary>
    /// xUnit shares one Server across every test in this class, so accounts from earlier tests
    /// stay. Each test therefore uses its own e-mail address, or Accounts.Single and the
    /// duplicate-address check would fail.
    /// </summary>
    public class AccountTests : IClassFixture<Server>
    {
        /// <summary>What only the main menu shows: its tabs.</summary>
        private const string MainMenu = "tab_capture Button";
        private readonly Server _server;

        public AccountTests(Server server) { _server = server; }

        /// <summary>
        /// Leaves the registration form filled but unsent. Each caller taps register_button again
        /// to send it.
        /// </summary>
        private static void FillRegistration(FenmeVia.Device.Phone phone, string email, string mobile)
        {
            phone.Execute("tap register_button");
            phone.Execute("type name_edit Ann Lee");
            phone.Execute("type emailAddressEditText " + email);
            phone.Execute("type phone_edit " + mobile);
            phone.Execute("type password_edit secret123");
            phone.Execute("type password_confirm_edit secret123");
        }

        [Fact]
        public void RegisterConfirmTheSmsCodeAndStartAgainAtTheMainMenu()
        {
            var phone = Phone.Boot();
            FillRegistration(phone, "ann@example.org", "07700900123");
            phone.Execute("tap register_button");
            phone.Until("Authorize");
            var account = _server.Reporting.Accounts.Single(a => a.Email == "ann@example.org");
            // The number typed with a leading 0 reaches the server as +44 plus the remaining
            // digits: 07700900123 gives +447700900123.
            Assert.Equal("+447700900123", account.Phone);

            // Picks a code that can never equal the one just sent, so this entry is always wrong.
            phone.Execute("type auth_code " + (_server.LastSmsCode == "12345" ? "54321" : "12345"));
            phone.Execute("tap confirm_button");
            phone.UntilShown("Error: The code is not the one we sent.");
            phone.Wait(System.TimeSpan.FromSeconds(0.3));
            // After the short wait, the wrong code must still leave the Authorize screen up.
            Assert.StartsWith("== Authorize ==", phone.Screen());

            phone.Execute("type auth_code " + _server.LastSmsCode);
            phone.Execute("tap confirm_button");
            phone.UntilShown(MainMenu);
            Assert.True(account.PhoneConfirmed);

            // A reboot that keeps the phone's data must open straight at the main menu, so the
            // confirmed log-in was stored.
            Assert.Contains(MainMenu, Phone.Boot(keepData: true).Screen());
        }

        [Fact]
        public void AnotherCountrysNumberKeepsItsDigits()
        {
            var phone = Phone.Boot();
            FillRegistration(phone, "otto@example.org", "4411234567");
            // Spinner entry 3 gives +49. A number without a leading 0 keeps every digit:
            // 4411234567 gives +494411234567.
            phone.Execute("select country_spinner 3");
            phone.Execute("tap register_button");
            phone.Until("Authorize");

            Assert.Equal("+494411234567", _server.Reporting.Accounts.Single(a => a.Email == "otto@example.org").Phone);
        }

        [Fact]
        public void ARegistrationRetriedKeepsItsAccountAndSendsANewCode()
        {
            var phone = Phone.Boot();
            FillRegistration(phone, "eve@example.org", "07700900222");
            phone.Execute("tap register_button");
            phone.Until("Authorize");
            var account = _server.Reporting.Accounts.Single(a => a.Email == "eve@example.org");

            // Going back and sending again reuses the same user_id. The server then updates the
            // unconfirmed account instead of refusing the e-mail address as taken.
            phone.Execute("back");
            phone.Execute("type phone_edit 07700900333");
            phone.Execute("tap register_button");
            phone.Until("Authorize");

            Assert.Single(_server.Reporting.Accounts, a => a.Email == "eve@example.org");
            Assert.Equal("+447700900333", account.Phone);
            // Only the code from the retry is valid, because each registration replaces the
            // account's SmsCode.
            phone.Execute("type auth_code " + _server.LastSmsCode);
            phone.Execute("tap confirm_button");
            phone.UntilShown(MainMenu);
        }

        [Fact]
        public void AMalformedEmailShowsTheValidationMessageAndSendsNothing()
        {
            var phone = Phone.Boot();
            FillRegistration(phone, "ann@example", "07700900123");

            var screen = phone.Execute("tap register_button");

            Assert.Contains("[toast] Invalid email address.", screen);
            // The address fails the check on the phone, so the start screen stays and no request
            // is made.
            Assert.StartsWith("== FenmeVia 1.0 ==", screen);
            // Gives a request that was sent by mistake time to reach the log before the log is
            // checked.
            phone.Wait(System.TimeSpan.FromSeconds(0.5));
            lock (_server.Reporting.Log) Assert.DoesNotContain(_server.Reporting.Log, l => l.Contains("<ann@example>"));
        }

        [Fact]
        public void LogInOnAFreshPhoneAfterAWrongPassword()
        {
            _server.Account("fay@example.org");
            var phone = Phone.Boot();
            phone.Execute("tap login_button");
            phone.Execute("type login_email fay@example.org");
            phone.Execute("type login_phone 07700900111");
            phone.Execute("type login_password wrong-password");

            phone.Execute("tap login_button");
            phone.UntilShown("Error: Wrong e-mail address or password.");
            // The app takes a new log-in once the failed one has finished, a moment after its message.
            phone.Wait(System.TimeSpan.FromSeconds(0.3));

            phone.Execute("type login_password secret123");
            phone.Execute("tap login_button");
            phone.UntilShown(MainMenu);
            Assert.Contains(MainMenu, Phone.Boot(keepData: true).Screen());
        }

        [Fact]
        public void LogInWithAnUnconfirmedPhoneAsksForTheSmsCode()
        {
            // An unconfirmed account gets a fresh SMS code at log-in, so LastSmsCode belongs to
            // this account.
            var account = _server.Account("gus@example.org", confirmed: false);
            var phone = Phone.Boot();
            phone.Execute("tap login_button");
            phone.Execute("type login_email gus@example.org");
            phone.Execute("type login_phone 07700900111");
            phone.Execute("type login_password secret123");
            phone.Execute("tap login_button");
            phone.Until("Authorize");

            phone.Execute("type auth_code " + _server.LastSmsCode);
            phone.Execute("tap confirm_button");
            phone.UntilShown(MainMenu);
            Assert.True(account.PhoneConfirmed);
        }

        [Fact]
        public void AForgottenPasswordReachesTheServer()
        {
            var phone = Phone.Boot();
            phone.Execute("tap login_button");
            phone.Execute("tap forgotten_password_button");
            phone.Execute("type forgotten_email hal@example.org");

            var screen = phone.Execute("tap request_button");
            Assert.Contains("[dialog] Email Sent", screen);
            // The dialog can appear before the request lands, so the log is polled for up to 10 s.
            Assert.True(phone.WaitUntil(() => _server.Reporting.Log.Any(l => l.Contains("Password reset asked for hal@example.org")), System.TimeSpan.FromSeconds(10)));

            Assert.StartsWith("== ", phone.Execute("dialog Finish"));
            Assert.DoesNotContain("request_button", phone.Screen());
        }

        private FenmeVia.Device.Phone LoggedIn(string email)
        {
            var phone = Phone.Boot();
            phone.Execute("tap login_button");
            phone.Execute("type login_email " + email);
            phone.Execute("type login_phone 07700900111");
            phone.Execute("type login_password secret123");
            // Counted before the tap, so only reads caused by this log-in count.
            var reads = Reads(email);
            phone.Execute("tap login_button");
            phone.UntilShown(MainMenu);
            // The main menu's first sync of the account's details lands before the test goes on.
            Assert.True(phone.WaitUntil(() => Reads(email) > reads, System.TimeSpan.FromSeconds(10)));
            Server.WaitQuiet();
            return phone;
        }

        private int Reads(string email)
        {
            var account = _server.Reporting.Accounts.Single(a => a.Email == email);
            // Locked because the server appends to Log from its request threads.
            lock (_server.Reporting.Log) return _server.Reporting.Log.Count(l => l == "Account " + account.UserId + " details read");
        }

        [Fact]
        public void TheAccountScreenSavesAChangedNameOnTheServerAndThePhone()
        {
            var account = _server.Account("ida@example.org");
            var phone = LoggedIn("ida@example.org");

            phone.Execute("tap account_button");
            phone.Execute("type account_name Ida Moss");
            phone.Execute("type report_email reports@example.org");
            phone.Execute("tap save_button");
            phone.UntilShown(MainMenu);

            Assert.Equal("Ida Moss", account.Name);
            Assert.Equal("reports@example.org", account.ReportEmail);
            // A fresh boot reads the saved name from the phone's own storage.
            var again = Phone.Boot(keepData: true).Execute("tap account_button");
            Assert.True(again.Contains("account_name EditText \"Ida Moss\""), again);
        }

        [Fact]
        public void ANameChangedOnTheServerReachesThePhoneThroughTheSync()
        {
            var account = _server.Account("jo@example.org");
            LoggedIn("jo@example.org");

            // Changes only the server's copy. The phone learns the new name through the sync after
            // it boots.
            _server.Reporting.Set(account, "name", "Jo Hart");
            var phone = Phone.Boot(keepData: true);

            // The sync runs in the background after boot, so secure storage is polled for up to 10
            // s.
            Assert.True(phone.WaitUntil(() => Cirrious.CrossCore.Mvx.Resolve<FenmeVia.Core.Interfaces.ISecureStorageService>().GetValue("FenmeVia", "Name") == "Jo Hart", System.TimeSpan.FromSeconds(10)));
            Assert.Contains("account_name EditText \"Jo Hart\"", phone.Execute("tap account_button"));
        }
    }
}
