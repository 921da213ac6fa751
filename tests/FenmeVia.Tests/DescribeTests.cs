using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FenmeVia.Tests
{
    public class DescribeTests : IClassFixture<Server>
    {
        private readonly Server _server;

        public DescribeTests(Server server) { _server = server; }

        private FenmeVia.Device.Phone Registered()
        {
            // A new random address for each test, since the fixture is shared and items are told
            // apart by account.
            return _server.BootRegistered(_server.Account(Guid.NewGuid().ToString("N") + "@example.org"));
        }

        [Fact]
        public void RecordAWitnessAndACrimeStatementAndReviewThem()
        {
            var phone = Registered();
            phone.RecordStatement("witness_statement_button", 1.1);
            Assert.Contains("[dialog] Options  buttons: Review & Use | Close", phone.Screen());
            // Playback length may read 1.0 to 1.9 s, because recorded time is not exact.
            Assert.Matches("\\[player\\] playing 0.0/1.[0-9] s", phone.Execute("dialog Review & Use"));
            phone.Execute("tap button_done");

            phone.RecordStatement("crime_statement_button", 2.1);
            var closed = phone.Execute("dialog Close");
            Assert.Contains("tab_capture", closed);

            // Leaving with Back while recording keeps the statement, as Save would.
            phone.RecordStatement("witness_statement_button", 1.1, "back");

            var list = phone.Execute("tap evidence_list_button");
            // A 1.1 s recording is listed as "1" and a 2.1 s one as "2". "[ ]" marks an unselected
            // row.
            Assert.Matches("#0  \\| \"Statement\" \\| \"Captured [^\"]+\" \\| \"1\" \\| \\[ \\]", list);
            Assert.Matches("#1  \\| \"Crime Statement\" \\| \"Captured [^\"]+\" \\| \"2\" \\| \\[ \\]", list);
            Assert.Matches("#2  \\| \"Statement\" \\| \"Captured [^\"]+\" \\| \"1\" \\| \\[ \\]", list);
        }

        [Fact]
        public void TheEvidenceListShowsEveryItemAndPlaysOneBack()
        {
            var phone = Registered();
            phone.Execute("tap capture_photo_button");
            phone.Execute("tap button_take_photo");
            phone.Execute("tap button_done");
            // Waiting over a second gives the next file a different name, since names carry whole
            // seconds.
            phone.Wait(TimeSpan.FromSeconds(1.1));
            var imported = Path.Combine(Phone.Folder, "imported.jpg");
            // Copies the one photo just taken, so the import is given a real JPEG.
            File.Copy(Directory.GetFiles(FenmeVia.Core.Helpers.FileUtils.MediaStorageDirectory().Path, "*.jpg").Single(), imported);
            phone.Execute("tap import_media_button");
            phone.Execute("tap importPhotoMediaButton");
            phone.Execute("pick " + imported);
            phone.Execute("back");
            phone.Wait(TimeSpan.FromSeconds(1.1));
            phone.RecordStatement("witness_statement_button", 1.1);
            phone.Execute("dialog Close");

            // The phone makes thumbnails in the background; file names have whole seconds.
            Assert.True(phone.WaitUntil(() => Directory.GetFiles(FenmeVia.Core.Helpers.FileUtils.MediaThumbNailStorageDirectory().Path).Length == 2, TimeSpan.FromSeconds(5)));
            var list = phone.Execute("tap evidence_list_button");
            Assert.Contains("\"Statement\"", list);
            // An imported photo is shown with this title and an "Imported" date instead of
            // "Captured".
            Assert.Contains("\"Photo - Validation Service Not Available\" | \"Imported ", list);
            Assert.Matches("image 100x100 \\| \"Photo\" \\| \"Captured ", list);

            // The list is newest first, so index 0 is the statement recorded last, and selecting
            // it plays it back.
            var review = phone.Execute("select evidence_list 0");
            Assert.Matches("\\[player\\] playing 0.0/1.[0-9] s", review);
            // Reviewing from the list offers no re-record.
            Assert.DoesNotContain("button_reRecord", review);
        }

        [Fact]
        public void ItemsSelectedForAReportAreKept()
        {
            var phone = Registered();
            phone.RecordStatement("witness_statement_button", 1.1);
            phone.Execute("dialog Close");
            phone.RecordStatement("crime_statement_button", 0.2);
            phone.Execute("dialog Close");
            phone.Execute("tap tab_report");
            phone.Execute("tap report_file_button");

            // The statement recorded last is already selected, as the current capture.
            var list = phone.Execute("tap evidence_button");
            Assert.Single(list.Split('\n'), l => l.Contains("[x]"));
            // Takes the character after "#" on the one unselected row, which only works while
            // indexes are a single digit.
            var other = list.Split('\n').Single(l => l.Contains("[ ]")).Trim().Substring(1, 1);
            Assert.Equal(2, phone.Execute("select evidence_list " + other).Split('\n').Count(l => l.Contains("[x]")));
            Assert.Contains("evidence_button Button \"2 items selected\"", phone.Execute("tap done_button"));

            // Reopening the picker keeps both selections.
            Assert.Equal(2, phone.Execute("tap evidence_button").Split('\n').Count(l => l.Contains("[x]")));
            // Selecting a row that is already selected clears it.
            phone.Execute("select evidence_list 1");
            Assert.Contains("evidence_button Button \"1 item selected\"", phone.Execute("tap done_button"));
        }

        [Fact]
        public void FromAReviewReportOffersEachWayToReport()
        {
            var phone = Registered();
            phone.RecordStatement("witness_statement_button", 0.2);
            phone.Execute("dialog Review & Use");

            Assert.Contains("emergency_button", phone.Execute("tap button_report"));
            Assert.Contains("[phone] dialled tel:112", phone.Execute("tap emergency_button"));
            Assert.Contains("crime_type_spinner", phone.Execute("tap police_button"));
            phone.Execute("back");
            Assert.Contains("subject_edit", phone.Execute("tap file_button"));
            phone.Execute("back");
            Assert.Contains("area_spinner", phone.Execute("tap hate_crime_button"));
        }
    }
}
