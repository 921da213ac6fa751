using System.IO;
using System.Reflection;
using FenmeVia.Core.Helpers;
using Xunit;

namespace FenmeVia.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheFirstStartShowsWelcomeAndItsHelp()
        {
            var phone = Phone.Boot();
            Assert.StartsWith("== Welcome ==", phone.Screen());

            var help = phone.Execute("tap help_button");
            Assert.StartsWith("== Help ==", help);
            Assert.Contains("Register a new account with your name", help);

            Assert.StartsWith("== Welcome ==", phone.Execute("back"));
        }

        [Fact]
        public void EachAboutPageShowsItsTextAndBackReturns()
        {
            var phone = Phone.Boot();
            Assert.StartsWith("== About ==", phone.Execute("tap about_button"));

            foreach (var page in new[]
            {
                new[] { "evidence_button", "Better Evidence", "uploaded to the reporting server" },
                new[] { "how_it_works_button", "How It Works", "describe what happened" },
                new[] { "terms_button", "Terms", "always call 112" },
                new[] { "privacy_button", "Privacy", "not shared" },
                new[] { "credits_button", "Credits", "people who tested it" },
                new[] { "ipr_button", "IPR", "Your evidence belongs to you" }
            })
            {
                var screen = phone.Execute("tap " + page[0]);
                Assert.StartsWith("== " + page[1] + " ==", screen);
                Assert.Contains(page[2], screen);
                Assert.StartsWith("== About ==", phone.Execute("back"));
            }

            Assert.StartsWith("== Welcome ==", phone.Execute("back"));
        }

        [Fact]
        public void EvidenceLeftInTheOldPicturesFolderByAnInterruptedMoveIsMovedOnTheNextStart()
        {
            Phone.Reset();
            var old = Path.Combine(Phone.Folder, "sdcard", "Pictures", "FenmeViaial");
            var moved = Path.Combine(Phone.Folder, "files", "FenmeViaial");
            Directory.CreateDirectory(old);
            Directory.CreateDirectory(moved);
            // Both files start in the old folder; only the first is also copied into the new one
            // below.
            File.WriteAllText(Path.Combine(old, "wc_20261201_100000_IMG.jpg"), "first");
            File.WriteAllText(Path.Combine(old, "wc_20261202_100000_IMG.jpg"), "second");
            // The first file was copied when the last start's move broke off.
            File.Copy(Path.Combine(old, "wc_20261201_100000_IMG.jpg"), Path.Combine(moved, "wc_20261201_100000_IMG.jpg"), true);
            // A new process: the app looks for the old folder again.
            foreach (var name in new[] { "_checkedForOldEvidence", "_useOldEvidenceDirectory", "_baseMediaDirectory" })
                typeof(FileUtils).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            Phone.Boot(keepData: true);

            // The file that was still only in the old folder must arrive, and the old folder must
            // be gone, although the first file was already there.
            Assert.Equal("second", File.ReadAllText(Path.Combine(moved, "wc_20261202_100000_IMG.jpg")));
            Assert.False(Directory.Exists(old));
        }

        [Fact]
        public void QuittingAndStartingAgainShowsWelcome()
        {
            Phone.Boot();

            // Keeps the data of the first boot; with no account stored, Welcome is shown again.
            var again = Phone.Boot(keepData: true);

            Assert.StartsWith("== Welcome ==", again.Screen());
        }
    }
}
