using System.IO;
using System.Text;
using System.Xml;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Worker.RemoteServicesSettings.Helpers;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The remote services settings of a model (046's model table, embedded in the program) and
    /// their template file (107's converter, which 014's import and export routes use).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class RemoteServicesTemplateTest
    {
        [Test]
        public void TheStandInPrintersModelHasRemoteServicesSettings()
        {
            Assert.That(DeviceRemoteSettingsController.CheckSupportedModel("Stand-in Printer 4000"), Is.True);
            Assert.That(DeviceRemoteSettingsController.CheckSupportedModel("Another Printer"), Is.False);
        }

        [Test]
        public void AnExportedTemplateIsImportedAndAnEditedOneRefused()
        {
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().AddLogging().BuildServiceProvider()));
            var converter = new MsteConverter();
            string exported;
            using (var reader = new StreamReader(converter.ExportToTemplateFile(new DeviceRemoteServicesSettings { IsUseRemoteServices = true, ExpirationTime = 5 })))
            {
                exported = reader.ReadToEnd();
            }

            var imported = converter.ImportFromTemplateFile(new MemoryStream(Encoding.UTF8.GetBytes(exported)));
            Assert.That((imported.IsUseRemoteServices, imported.ExpirationTime), Is.EqualTo(((bool?)true, (int?)5)));

            // The same file with a value changed by hand and the checksum of the original.
            var edited = exported.Replace("<ExpirationTime value=\"5\"", "<ExpirationTime value=\"9\"");
            Assert.That(edited, Is.Not.EqualTo(exported));
            Assert.That(() => converter.ImportFromTemplateFile(new MemoryStream(Encoding.UTF8.GetBytes(edited))), Throws.InstanceOf<XmlException>());
        }
    }
}
