using System.Collections.Generic;
using System.IO;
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
            var storage = new FileStorage(Path.Combine(Path.GetTempPath(), "media-catalog-files"));
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton<IFileStorage>(storage);
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var sizeList = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            DocumentController.SizeProfileStoreToFile(DocumentController.FileType.XML, sizeList, new List<SizeProfileObj>
            {
                new SizeProfileObj { SizeProfileId = "1", SizeProfileAttribute = new SizeProfileAttribute { Size_list = "Card", Dimension_x = 85, Dimension_y = 54 } }
            });
            var content = File.ReadAllBytes(sizeList);
            File.Delete(sizeList);

            var info = new MediaCatalogService(NullLogger<MediaCatalogService>.Instance)
                .LoadManageProfilesTemplate(new FormFile(new MemoryStream(content), 0, content.Length, "file", "catalog.xml"));

            Assert.That((info.SizeList, info.MediaGroup, info.FileId.Count), Is.EqualTo((true, false, 1)));
            Assert.That(storage.RetrieveFile(info.FileId[0]).Result.FriendlyFileName, Is.EqualTo("SizeProfile.xml"));
        }
    }
}
