using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Worker.RemoteServicesSettings.Helpers;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The remote services settings of a model (046's model table, embedded in the program) and
    /// their template file (107's converter, which 014's import and export routes use), and a device's
    /// answer to the settings read (017's SOAP contracts).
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
        public void ADevicesRemoteMaintenanceSettingIsRead()
        {
            // A device's answer to get_system_setting (its body's response element, children in the
            // namespace the service is called in) as 017's SOAP client reads it: 046's settings read
            // takes the result and the remote maintenance entry.
            var answer = "<get_system_settingResponse xmlns:ns1=\"" + DeviceSettingService.@namespace + "\"><ns1:result>normal</ns1:result>" +
                "<ns1:information><ns1:remote_maintenance_setting><ns1:remote_maintenance_mode>on</ns1:remote_maintenance_mode>" +
                "</ns1:remote_maintenance_setting></ns1:information></get_system_settingResponse>";
            var response = (get_system_settingResponse)new XmlSerializer(typeof(get_system_settingResponse)).Deserialize(new StringReader(answer));

            Assert.That(response.result, Is.EqualTo(RESULT_CODE_TYPE.normal));
            Assert.That(response.information.remote_maintenance_setting.remote_maintenance_mode, Is.EqualTo(ON_OFF_TYPE.on));
        }

        [Test]
        public void ADevicesProxySettingIsRead()
        {
            // A device's answer to get_network_setting for the proxy, read as 046's settings read
            // takes it: its result and its http_proxy entry.
            var answer = "<get_network_settingResponse xmlns:ns1=\"" + DeviceSettingService.@namespace + "\"><ns1:result>normal</ns1:result>" +
                "<ns1:information><ns1:http_proxy><ns1:proxy_mode>off</ns1:proxy_mode><ns1:proxy_auto_configuration_script><ns1:script_enable>off</ns1:script_enable>" +
                "</ns1:proxy_auto_configuration_script></ns1:http_proxy></ns1:information></get_network_settingResponse>";
            var response = (get_network_settingResponse)new XmlSerializer(typeof(get_network_settingResponse)).Deserialize(new StringReader(answer));

            Assert.That(response.result, Is.EqualTo(RESULT_CODE_TYPE.normal));
            Assert.That((response.information.http_proxy.proxy_mode, response.information.http_proxy.proxy_auto_configuration_script.script_enable),
                Is.EqualTo((PROXY_MODE_TYPE.off, ON_OFF_TYPE.off)));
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

        [Test]
        public void AnExportedTemplateKeepsTheCertificateOptionsOfAnEnabledServerCertification()
        {
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().AddLogging().BuildServiceProvider()));
            var converter = new MsteConverter();
            var settings = new DeviceRemoteServicesSettings
            {
                IsUseServerCertification = true,
                ServerAutoCertification = { "Validity period", "Server identity" },
                Revocation = RevocationType.CRL,
                Hash = { "SHA2" }
            };

            var imported = converter.ImportFromTemplateFile(converter.ExportToTemplateFile(settings));

            Assert.That((imported.IsUseServerCertification, imported.Revocation), Is.EqualTo(((bool?)true, (RevocationType?)RevocationType.CRL)));
            Assert.That((imported.ServerAutoCertification, imported.Hash), Is.EqualTo((settings.ServerAutoCertification, settings.Hash)));
        }
    }
}
