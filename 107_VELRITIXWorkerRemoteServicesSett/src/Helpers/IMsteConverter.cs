/*
 * Converts device remote-services settings to and from a template file carried in a stream.
 */
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using System.IO;

namespace VELRITIX.Worker.RemoteServicesSettings.Helpers
{
    public interface IMsteConverter
    {
        DeviceRemoteServicesSettings ImportFromTemplateFile(Stream templateFile);

        Stream ExportToTemplateFile(DeviceRemoteServicesSettings remoteServicesSettings);
    }
}
