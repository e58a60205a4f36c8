/*
 * Checks the media catalog's template upload and the size-list and media-group file round trips.
 * Each test writes a file with DocumentController, then reads it back through
 * MediaCatalogService's upload or through DocumentController's own readers. The upload test
 * installs a container holding a FileStorage, so the service stores the recognised file there and
 * the test can fetch it by the id the service returns. The round-trip tests run inside
 * UnderACommaDecimalCulture, which installs its own container and writes and reads under de-DE.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.Service.MediaCatalog.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 029's media catalog template upload through MediaCatalogService: a size list file written by
    /// 043's own writer is tried as media groups first, then taken as a size list and stored under
    /// the name the catalog import looks for. The file storage is the program's, in a folder of its
    /// own.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MediaCatalogImportTest
    {
        [Test]
        public void AnUploadedSizeListIsRecognisedAndStored()
        {
            // The folder path is the same on every run; the assertions look up only the id this
            // run returns.
            var storage = new FileStorage(Path.Combine(Path.GetTempPath(), "media-catalog-files"));
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton<IFileStorage>(storage);
            // The container is installed before MediaCatalogService runs, so the storage the
            // service stores into is the one the last assertion reads from.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var sizeList = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // One size profile, Card at 85 x 54, is written as XML by the catalog's own writer.
            // The file is read into memory and deleted at once, so the upload sees only bytes.
            DocumentController.SizeProfileStoreToFile(DocumentController.FileType.XML, sizeList, new List<SizeProfileObj>
            {
                new SizeProfileObj { SizeProfileId = "1", SizeProfileAttribute = new SizeProfileAttribute { Size_list = "Card", Dimension_x = 85, Dimension_y = 54 } }
            });
            var content = File.ReadAllBytes(sizeList);
            File.Delete(sizeList);

            // Offset 0 and the full length make the FormFile cover the whole buffer. The upload
            // sees the name catalog.xml; the stored name is checked separately below.
            var info = new MediaCatalogService(NullLogger<MediaCatalogService>.Instance)
                .LoadManageProfilesTemplate(new FormFile(new MemoryStream(content), 0, content.Length, "file", "catalog.xml"));

            Assert.That((info.SizeList, info.MediaGroup, info.FileId.Count), Is.EqualTo((true, false, 1)));
            // .Result blocks on the retrieval task. The friendly name shows the file was stored as
            // SizeProfile.xml rather than under the uploaded catalog.xml.
            Assert.That(storage.RetrieveFile(info.FileId[0]).Result.FriendlyFileName, Is.EqualTo("SizeProfile.xml"));
        }

        [Test]
        public void ASizeListWrittenAsCsvUnderACommaDecimalCultureIsReadBack()
        {
            var sizeList = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            // Declared outside the lambda so the assertion runs after the original culture is
            // back.
            List<SizeProfileObj> read = null;
            UnderACommaDecimalCulture(() =>
            {
                // Under de-DE, the current culture formats 85.5 as "85,5". The writer and the
                // reader must agree on the decimal format for the value to come back as 85.5.
                DocumentController.SizeProfileStoreToFile(DocumentController.FileType.CSV, sizeList, new List<SizeProfileObj>
                {
                    new SizeProfileObj { SizeProfileId = "1", SizeProfileAttribute = new SizeProfileAttribute { Size_list = "Card", Dimension_x = 85.5, Dimension_y = 54 } }
                });
                DocumentController.DeserializeSizeProfileFile(sizeList, out read);
                File.Delete(sizeList);
            });

            // If the read gives a null list, the selection is null, so a failed read shows as an
            // assertion failure rather than an exception.
            Assert.That(read?.Select(s => (s.SizeProfileAttribute.Size_list, s.SizeProfileAttribute.Dimension_x, s.SizeProfileAttribute.Dimension_y)), Is.EqualTo(new[] { ("Card", 85.5, 54.0) }));
        }

        [Test]
        public void AMediaGroupsFractionalTabWidthAndCieValueAreReadBackAsXmlAndCsv()
        {
            // Both values are collected from each file type in turn, XML then CSV. That is why the
            // expected list repeats the pair: 12.5, -1.5 from XML, then the same from CSV.
            var read = new List<double>();
            UnderACommaDecimalCulture(() =>
            {
                foreach (var type in new[] { DocumentController.FileType.XML, DocumentController.FileType.CSV })
                {
                    // The extension is the lower-cased enum name; for example, FileType.CSV gives
                    // .csv.
                    var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "." + type.ToString().ToLower());
                    // Each value has its Supported flag set to true. -1.5 carries both a sign and
                    // a fraction, which de-DE formats as "-1,5".
                    DocumentController.MediaProfileStoreToFile(type, file, new List<MediaGroupObj>
                    {
                        new MediaGroupObj { MediaGroupId = "1", GroupInformation = new GroupInformation { Tab_width = 12.5, Tab_widthSupported = true, Cie_lab_color_a = -1.5, Cie_lab_color_aSupported = true } }
                    });
                    DocumentController.DeserializeMediaGroupFile(file, out var groups);
                    File.Delete(file);
                    // A null result from the reader adds nothing, so the final comparison of all
                    // four values catches a failed read.
                    read.AddRange(groups?.SelectMany(g => new[] { g.GroupInformation.Tab_width, g.GroupInformation.Cie_lab_color_a }) ?? []);
                }
            });

            Assert.That(read, Is.EqualTo(new[] { 12.5, -1.5, 12.5, -1.5 }));
        }

        /// <summary>
        /// Gives the test a fresh container with only logging, then runs it with the current
        /// culture set to de-DE. The finally block restores the previous culture even when the
        /// writer or reader throws, so later tests do not run in de-DE. Only CurrentCulture
        /// changes, not CurrentUICulture.
        /// </summary>
        private static void UnderACommaDecimalCulture(System.Action test)
        {
            var services = new ServiceCollection();
            services.AddLogging();
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                test();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
