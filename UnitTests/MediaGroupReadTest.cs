/*
 * Follows a media group from a device's answer into the database and back, and checks what the
 * data access keeps when an update fails partway. The first test deserializes a SOAP answer with
 * XmlSerializer. It then converts the first profile with MediaCatalogController's non-public
 * MediaProfileEntryToValue, called by reflection. Finally it converts the result for the database,
 * stores it and reads it back. The other two tests store one valid row, then attempt an update
 * whose second item exceeds a column length, and check that the earlier row is unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using DeviceMediaCatalog;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.DataAccess.Data.MediaCatalog;
using Db = VELRITIX.Utility.DomainModel.MediaCatalog;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The media group read (CreateMediaGroup): a device's media profiles, as 017's SOAP client
    /// reads its answer, through 043's controller's and 104's conversions into the MediaGroup rows
    /// (in a database of this fixture's own) and back; and an update of those rows that fails partway.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MediaGroupReadTest
    {
        [Test]
        public void ADevicesMediaGroupIsStoredAndReadBack()
        {
            // Each test uses a database name of its own, so rows from one test never appear in
            // another's reads.
            var dataAccess = DataAccess("ndmdb_mg");

            // The answer's fields in the device control service's namespace, as the device gives them.
            var answer = "<get_media_profile_informationResponse xmlns:ns1=\"" + DeviceControlService.@namespace + "\"><ns1:result>success_sequence_end</ns1:result>" +
                "<ns1:profile_information><ns1:id>1</ns1:id><ns1:group_information><ns1:id>1</ns1:id><ns1:attribute><ns1:name>Plain 80</ns1:name></ns1:attribute></ns1:group_information>" +
                "<ns1:size_attribute><ns1:size_name>A4</ns1:size_name><ns1:dimension_x>210</ns1:dimension_x></ns1:size_attribute>" +
                "<ns1:media_attribute><ns1:name>Plain 80</ns1:name></ns1:media_attribute><ns1:engine_attribute/></ns1:profile_information></get_media_profile_informationResponse>";
            var response = (get_media_profile_informationResponse)new XmlSerializer(typeof(get_media_profile_informationResponse)).Deserialize(new StringReader(answer));
            // GetUninitializedObject creates the controller without running any constructor,
            // leaving its fields at default values. The method is found by name and binding flags,
            // so renaming it or changing its parameters makes GetMethod return null and the call
            // throw.
            var controller = RuntimeHelpers.GetUninitializedObject(typeof(MediaCatalogController));
            var group = (MediaGroupObj)typeof(MediaCatalogController).GetMethod("MediaProfileEntryToValue", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(controller, new object[] { response.profile_information[0] });

            // The converted group is stored under the device id dev-1, and the read below uses the
            // same id.
            dataAccess.UpdateMediaGroup("dev-1", MediaGroupUpdater.ConvertMediaGroupObjToMediaGroupItemForDb(new List<MediaGroupObj> { group }));
            var stored = dataAccess.GetMediaGroup("dev-1");

            Assert.That(stored, Has.Count.EqualTo(1));
            // The answer carries no type, so "PAPER" comes from the conversions. DimensionX is
            // stored as the string "210", although the answer gave it as an element value.
            Assert.That((stored[0].ID, stored[0].GroupInformation.Name, stored[0].GroupInformation.Type, stored[0].SizeProfileSettings.Name, stored[0].SizeProfileSettings.DimensionX),
                Is.EqualTo(("1", "Plain 80", "PAPER", "A4", "210")));
        }

        [Test]
        public void AnUpdateWhoseSecondGroupCannotBeStoredKeepsTheStoredGroups()
        {
            var dataAccess = DataAccess("ndmdb_mg2");
            // This first update stores group 1 as Plain 80, the row that must survive the failed
            // update.
            dataAccess.UpdateMediaGroup("dev-1", new List<Db.MediaGroupItem> { Group("1", "Plain 80") });

            // The second group's name is longer than its column holds, so its insert fails.
            Assert.That(() => dataAccess.UpdateMediaGroup("dev-1", new List<Db.MediaGroupItem> { Group("1", "Heavy 120"), Group("2", new string('x', 256)) }), Throws.Exception);
            // Neither Heavy 120 nor group 2 appears. Even the first item of the failed update did
            // not replace the stored name of group 1.
            Assert.That(dataAccess.GetMediaGroup("dev-1").Select(g => (g.ID, g.GroupInformation.Name)), Is.EqualTo(new[] { ("1", "Plain 80") }));
        }

        [Test]
        public void AnUpdateWhoseSecondSizeListCannotBeStoredKeepsTheStoredSizeLists()
        {
            var dataAccess = DataAccess("ndmdb_mg3");
            // This first update stores size list 1 as A4, the row that must survive.
            dataAccess.UpdateSizeProfiles("dev-1", new List<Db.SizeProfileItem> { new Db.SizeProfileItem { ID = "1", Name = "A4" } });

            // The second size list's name is longer than its column holds, so its insert fails.
            Assert.That(() => dataAccess.UpdateSizeProfiles("dev-1", new List<Db.SizeProfileItem>
            {
                new Db.SizeProfileItem { ID = "1", Name = "Card" }, new Db.SizeProfileItem { ID = "2", Name = new string('x', 1025) }
            }), Throws.Exception);
            // Id 1 still holds A4, not Card, so no item of the failed update was kept.
            Assert.That(dataAccess.GetSizeProfile("dev-1").Select(s => (s.ID, s.Name)), Is.EqualTo(new[] { ("1", "A4") }));
        }

        /// <summary>
        /// Builds a group with only its id and name set, and with its media and engine attributes
        /// present but empty rather than null.
        /// </summary>
        private static Db.MediaGroupItem Group(string id, string name) => new Db.MediaGroupItem
        {
            ID = id, GroupInformation = new Db.GroupInformation { Name = name },
            SizeProfileSettings = new Db.SizeProfileItem { MediaAttribute = new Db.MediaAttribute(), EngineAttribute = new Db.EngineAttribute() }
        };

        /// <summary>The data access on a database of its own, in the container.</summary>
        private static MediaCatalogDataAccess DataAccess(string database)
        {
            // The named database is created, and its connection string goes into the settings
            // below.
            var connectionString = TestDatabase.Create(database);
            var services = new ServiceCollection();
            // The settings are registered as options, so the data access gets the shared database
            // settings and this connection string through the container.
            services.Configure<AppSettings>(settings =>
            {
                settings.DatabaseSettings = TestDatabase.Settings;
                settings.ConnectionString = connectionString;
            });
            // The open generic registration answers every ILogger<T> request with a NullLogger<T>.
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            // The data access is created after CreateIoC, so it works against the container just
            // installed.
            return new MediaCatalogDataAccess();
        }
    }
}
