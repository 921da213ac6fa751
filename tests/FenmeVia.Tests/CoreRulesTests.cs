using System;
using System.IO;
using System.Linq;
using System.Xml;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Models;
using FenmeVia.Core.Server;
using FenmeVia.Core.Services;
using Xunit;

namespace FenmeVia.Tests
{
    public class ValidationRulesTests
    {
        [Theory]
        [InlineData("ann@example.org", true)]
        [InlineData("ann.lee+x@mail.example.co.uk", true)]
        [InlineData("ann@example", false)]
        [InlineData("ann example.org", false)]
        [InlineData("@example.org", false)]
        [InlineData("ann@exa mple.org", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void EmailAddresses(string candidate, bool valid)
        {
            Assert.Equal(valid, new ValidationService().ValidateEmail(candidate));
        }

        [Theory]
        [InlineData("07700900123", true)]
        [InlineData("447700900123", true)]
        [InlineData("+447700900123", true)]
        [InlineData("0770090012", false)]
        [InlineData("02079460000", false)]
        [InlineData("07700 900123", false)]
        [InlineData("7700900123", false)]
        [InlineData(null, false)]
        public void UKMobileNumbers(string candidate, bool valid)
        {
            Assert.Equal(valid, new ValidationService().ValidateUKPhoneNumber(candidate));
        }
    }

    public class IndexFileTests
    {
        /// <summary>
        /// Each test starts on an empty phone folder, so index files written by other tests cannot
        /// leak in.
        /// </summary>
        public IndexFileTests() { Phone.Reset(); }

        [Fact]
        public void MediaItemsSurviveAReload()
        {
            var repository = new MediaItemRepository();
            var path = Path.Combine(Phone.Folder, "files/FenmeViaial/wc_20140304_140500_IMG.jpg");
            repository.Add(new MediaItem
            {
                Path = path,
                Type = MediaItemType.PhotoReport,
                MediaType = MediaType.ePhoto,
                WhenCreatedLocalTime = new DateTime(2014, 3, 4, 14, 5, 0),
                CaptureLocation = new GeoLocation(51.5, -0.12),
                IsImportedMedia = true
            });
            // The upload id is set after the item is added, and it must reach the file as well.
            repository.UpdateWithServerUploadId(path, "77");

            // A new repository reads the index from disk, so this checks what was saved, not what
            // is held in memory.
            var reloaded = new MediaItemRepository().GetByPath(path);

            Assert.Equal(MediaItemType.PhotoReport, reloaded.Type);
            Assert.Equal(new DateTime(2014, 3, 4, 14, 5, 0), reloaded.WhenCreatedLocalTime);
            Assert.Equal(51.5, reloaded.CaptureLocation.Latitude);
            Assert.Equal(-0.12, reloaded.CaptureLocation.Longitude);
            Assert.True(reloaded.IsImportedMedia);
            Assert.Equal("77", reloaded.UploadId);
        }

        [Fact]
        public void AnUnreadableIndexGivesAnEmptyOne()
        {
            // Constructing a repository once makes the index folder before the file is
            // overwritten.
            new MediaItemRepository();
            var index = Path.Combine(Phone.Folder, "files/FenmeViaial/Index/MediaItems.json");
            File.WriteAllText(index, "{ not json");

            // An index that cannot be parsed is read as empty rather than throwing.
            Assert.Empty(new MediaItemRepository().GetAll());
        }
    }

    public class ServerReplyTests
    {
        [Fact]
        public void FieldsComeFromTheValueAttributesOfTheReturnElement()
        {
            // Only the value attribute is read. Element text such as "ignored" is not.
            var reply = XmlDeserialiserHelper.UserInformationResponseDeserialise(
                "<return><name value=\"Ann\"/><user_id value=\"12\"/><unique_id value=\"u-9\">ignored</unique_id><phone_ok value=\"1\"/></return>");

            Assert.Equal("Ann", reply.User_Name);
            Assert.Equal("12", reply.User_Id);
            Assert.Equal("u-9", reply.Unique_Id);
            Assert.Equal("1", reply.Phone_Ok);
            // A field absent from the reply comes back as "", not null.
            Assert.Equal("", reply.Error);
        }

        [Fact]
        public void AnEmptyBodyGivesEmptyFieldsAndABrokenOneThrows()
        {
            // An empty body gives "" fields, while malformed XML raises an XmlException.
            var empty = XmlDeserialiserHelper.MediaInformationUploadResponseDeserialise("");
            Assert.Equal("", empty.Success);
            Assert.Equal("", empty.Upload_Id);

            Assert.ThrowsAny<XmlException>(() => XmlDeserialiserHelper.ReportToPoliceResponseDeserialise("<html>"));
        }

        [Fact]
        public void AReturnElementBelowTheRootIsNotRead()
        {
            // Only a return element at the root is read. One nested deeper leaves every field "".
            var reply = XmlDeserialiserHelper.ReportToOtherResponseDeserialise(
                "<reply><return><success value=\"YES\"/></return></reply>");

            Assert.Equal("", reply.Success);
        }
    }
}
