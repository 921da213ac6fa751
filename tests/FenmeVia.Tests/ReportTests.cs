using System;
using System.IO;
using System.Linq;
using FenmeVia.ReportingServer;
using Xunit;

namespace FenmeVia.Tests
{
    public class ReportTests : IClassFixture<Server>
    {
        private readonly Server _server;

        public ReportTests(Server server) { _server = server; }

        /// <summary>A registered phone with two statements on it, the newer one selected.</summary>
        private FenmeVia.Device.Phone WithTwoStatements(Account account)
        {
            var phone = _server.BootRegistered(account);
            phone.RecordStatement("witness_statement_button", 1.1);
            phone.Execute("dialog Close");
            phone.RecordStatement("crime_statement_button", 1.1);
            phone.Execute("dialog Close");
            return phone;
        }

        private static void OpenPoliceReport(FenmeVia.Device.Phone phone)
        {
            phone.Execute("tap tab_report");
            phone.Execute("tap report_police_button");
            phone.Execute("tap report_to_police_button");
        }

        /// <summary>Adds the statement not yet selected to the report's evidence; returns the report screen.</summary>
        private static string SelectBoth(FenmeVia.Device.Phone phone)
        {
            phone.Execute("tap evidence_button");
            // Same single-digit index trick: the character after "#" on the one unselected row.
            phone.Execute("select evidence_list " + phone.Screen().Split('\n').Single(l => l.Contains("[ ]")).Trim().Substring(1, 1));
            return phone.Execute("tap done_button");
        }

        private static void LocationAndOutline(FenmeVia.Device.Phone phone, string outline)
        {
            phone.Execute("tap location_button");
            Assert.Contains("marker at 51.5,-0.12", phone.Execute("map 51.5 -0.12"));
            phone.Execute("tap ContinueButton");
            phone.Execute("type outline_edit " + outline);
            phone.Execute("tap preview_button");
        }

        private Report Sent(FenmeVia.Device.Phone phone, Account account)
        {
            phone.Execute("tap send_button");
            phone.UntilShown("[dialog] Report Sent: Notification has been sent to your email.");
            Assert.Contains("tab_report", phone.Execute("dialog Finish"));
            // Counted once the server is still, so a second report for the same send fails the test.
            Server.WaitQuiet();
            lock (_server.Reporting.Reports) return _server.Reporting.Reports.Single(r => r.UserId == account.UserId);
        }

        [Fact]
        public void APoliceReportAsAVictimWithTwoItemsReachesTheServer()
        {
            var account = _server.Account("victim@example.org");
            var phone = WithTwoStatements(account);
            OpenPoliceReport(phone);
            // Spinner position 1 shows "Burglary" but is sent as report_crimetype "0".
            Assert.Contains("#1 \"Burglary\"", phone.Execute("select crime_type_spinner 1"));
            phone.Execute("check victim_radio");
            Assert.Contains("\"2 items selected\"", SelectBoth(phone));
            phone.Execute("tap location_button");
            phone.Execute("map 51.5 -0.12");
            phone.Execute("tap ContinueButton");
            phone.Execute("tap date_Button_PickDate");
            phone.Execute("set 2026-12-01");
            phone.Execute("dialog Set");
            phone.Execute("tap time_Button");
            phone.Execute("set 14:30");
            // The date is shown as month/day/year and sent as an ISO time, "2026-12-01T14:30".
            Assert.Contains("\"12/01/2026 14:30\"", phone.Execute("dialog Set"));
            phone.Execute("type outline_edit A man broke in");
            Assert.Contains("Crime: Burglary", phone.Execute("tap preview_button"));

            var report = Sent(phone, account);

            var uploads = _server.FilesOf(account, 2);
            Assert.Equal("police", report.Kind);
            // The evidence field holds the server's upload ids joined by commas. Their order is
            // not fixed, so both sides are sorted.
            Assert.Equal(uploads.Select(u => u.UploadId).OrderBy(i => i), report.Fields["report_evidence"].Split(',').OrderBy(i => i));
            Assert.Equal("0", report.Fields["report_crimetype"]);
            Assert.Equal("1", report.Fields["report_victim"]);
            // The location is sent as "lat,lng" with a decimal point.
            Assert.Equal("51.5,-0.12", report.Fields["report_location"]);
            Assert.StartsWith("2026-12-01T14:30", report.Fields["report_time"]);
            Assert.Equal("A man broke in", report.Fields["report_outline"]);
            // support_only is "0" for a police report and "1" for hate-crime support.
            Assert.Equal("0", report.Fields["support_only"]);
        }

        [Fact]
        public void LondonHateCrimeSupportWithItsSpecialisedHelp()
        {
            var account = _server.Account("london@example.org");
            var phone = _server.BootRegistered(account);
            phone.Execute("tap tab_report");
            phone.Execute("tap report_hate_button");
            // Area position 1 shows the London image and is sent as where_you_live "1".
            phone.Execute("select area_spinner 1");
            Assert.Contains("splash_image ImageButton image london_otherimage", phone.Execute("tap continue_button"));
            Assert.Contains("Specialist hate-crime support in London", phone.Execute("tap detailsTextView"));
            phone.Execute("back");
            Assert.Contains("\"Incident motivation\"", phone.Execute("tap continue_button"));
            phone.Execute("check victim_radio");
            LocationAndOutline(phone, "Shouted abuse");

            var report = Sent(phone, account);

            Assert.Equal("1", report.Fields["support_only"]);
            Assert.Equal("1", report.Fields["where_you_live"]);
        }

        [Fact]
        public void SussexHateCrimeSupportFromAGermanPhone()
        {
            // Under German the location must still read "51.5,-0.12", not use commas as decimal
            // marks.
            Phone.InGerman(() =>
            {
                var account = _server.Account("sussex@example.org");
                var phone = _server.BootRegistered(account);
                phone.Execute("tap tab_report");
                phone.Execute("tap report_hate_button");
                phone.Execute("select area_spinner 2");
                // This area shows a splash text to tap instead of a details page.
                Assert.Contains("TAP TO ENTER", phone.Execute("tap continue_button"));
                phone.Execute("tap splash_text");
                phone.Execute("check victim_radio");
                LocationAndOutline(phone, "Graffiti");

                var report = Sent(phone, account);

                Assert.Equal("1", report.Fields["support_only"]);
                Assert.Equal("2", report.Fields["where_you_live"]);
                Assert.Equal("51.5,-0.12", report.Fields["report_location"]);
            });
        }

        [Fact]
        public void APrivateReportReachesTheServerAsAnOtherReport()
        {
            var account = _server.Account("private@example.org");
            var phone = WithTwoStatements(account);
            phone.Execute("tap tab_report");
            phone.Execute("tap report_file_button");
            SelectBoth(phone);
            phone.Execute("type subject_edit My bag");
            phone.Execute("check send_to_email");
            phone.Execute("type email_edit me@example.org");
            LocationAndOutline(phone, "Stolen on the bus");

            var report = Sent(phone, account);

            Assert.Equal("other", report.Kind);
            Assert.Equal("My bag", report.Fields["report_subject"]);
            // The destination field carries the "Send to: " prefix ahead of the address.
            Assert.Equal("Send to: me@example.org", report.Fields["report_dest_email"]);
            Assert.Equal(_server.FilesOf(account, 2).Select(u => u.UploadId).OrderBy(i => i), report.Fields["report_evidence"].Split(',').OrderBy(i => i));
        }

        [Fact]
        public void TheEmergencyCallDials112()
        {
            var phone = _server.BootRegistered(_server.Account("emergency@example.org"));
            phone.Execute("tap tab_report");
            // The call button on the report tab and the emergency button both dial tel:112.
            Assert.Contains("[phone] dialled tel:112", phone.Execute("tap call_police_button"));
            phone.Execute("tap report_police_button");
            Assert.Contains("[phone] dialled tel:112", phone.Execute("tap emergency_button"));
        }

        [Fact]
        public void AWitnessMustSelectEvidenceAndAVictimMaySendWithout()
        {
            var account = _server.Account("noevidence@example.org");
            var phone = _server.BootRegistered(account);
            OpenPoliceReport(phone);
            phone.Execute("check witness_radio");
            // A witness with no evidence is stopped before reaching the location step.
            Assert.Contains("[toast] You must select evidence to send.", phone.Execute("tap location_button"));

            phone.Execute("check victim_radio");
            LocationAndOutline(phone, "Nothing to show");

            // A victim may send with no evidence, and the field is then "".
            Assert.Equal("", Sent(phone, account).Fields["report_evidence"]);
        }

        [Fact]
        public void AFailedUploadSendsNoReport()
        {
            var account = _server.Account("failed@example.org");
            var phone = WithTwoStatements(account);
            OpenPoliceReport(phone);
            phone.Execute("check victim_radio");
            LocationAndOutline(phone, "Bag taken");
            // Invalidated after the report is prepared, so the failure happens at the upload
            // during the send.
            account.UniqueId = "another-device";

            phone.Execute("tap send_button");

            phone.UntilShown("[dialog] Report Send Failure");
            Assert.DoesNotContain(_server.Reporting.Reports, r => r.UserId == account.UserId);
        }

        [Fact]
        public void ACancelledSendSendsNoReport()
        {
            var account = _server.Account("cancel@example.org");
            var phone = WithTwoStatements(account);
            OpenPoliceReport(phone);
            phone.Execute("check victim_radio");
            LocationAndOutline(phone, "Bag taken");

            phone.Execute("tap send_button");
            Assert.Contains("[dialog] Upload cancelled", phone.Execute("tap cancel_button"));

            // The pause gives a late send time to show up before checking that none arrived.
            phone.Wait(TimeSpan.FromSeconds(1));
            Assert.DoesNotContain(_server.Reporting.Reports, r => r.UserId == account.UserId);
        }

        [Fact]
        public void OnAMobileNetworkALargeSendAsksFirstAndNoSendsNothing()
        {
            var account = _server.Account("mobile@example.org");
            var phone = _server.BootRegistered(account);
            var video = Path.Combine(Phone.Folder, "long.mp4");
            // A 31,000,000-byte file is large enough for the phone to ask before sending over
            // mobile data.
            using (var file = File.Create(video)) file.SetLength(31000000);
            phone.Execute("tap import_media_button");
            phone.Execute("tap importVideoMediaButton");
            phone.Execute("pick " + video);
            phone.Execute("back");
            // The network setting outlives the test, hence the reset to wifi in finally.
            phone.Execute("net mobile");
            try
            {
                OpenPoliceReport(phone);
                // The imported video is selected, as the current capture.
                Assert.Contains("\"1 item selected\"", phone.Execute("check victim_radio"));
                LocationAndOutline(phone, "Filmed it");

                Assert.Contains("[dialog] As you're not on wifi", phone.Execute("tap send_button"));
                // "No" closes the prompt without starting an upload, so no cancel button appears.
                Assert.DoesNotContain("cancel_button", phone.Execute("dialog No"));
                phone.Wait(TimeSpan.FromSeconds(0.5));
                Assert.DoesNotContain(_server.Reporting.Reports, r => r.UserId == account.UserId);

                // Sending again and answering "Yes" goes through on mobile data.
                phone.Execute("tap send_button");
                phone.Execute("dialog Yes");
                phone.UntilShown("[dialog] Report Sent");
            }
            finally
            {
                phone.Execute("net wifi");
            }
        }
    }
}
