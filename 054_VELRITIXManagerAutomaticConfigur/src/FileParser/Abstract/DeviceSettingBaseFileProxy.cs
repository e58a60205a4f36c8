/*
 * Device-settings proxy that sends the model's DeviceSetting to the DeviceSettings service's
 * settings/template/save route and returns the response as named streams. The service endpoint is
 * looked up through the registry client from the IoC container. The response is returned as a
 * single named entry if it parses as XML; otherwise it is unpacked as a zip. The one-argument
 * overrides forward to the fuller overloads with no device ids and no replicate or task
 * parameters.
 */
using VELRITIX.Manager.AutomaticConfiguration.Models;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract
{
    public abstract class DeviceSettingBaseFileProxy : BaseZipFileProxy<DeviceSettingsConfigurationInfo>
    {
        /// <summary>
        /// Evaluates to "DeviceSettings.zip".
        /// </summary>
        protected readonly string XML_NAME = $"{MultiSetFeatures.DeviceSettings.ToString()}.zip";
        protected readonly string REQUSET_PARAM = "\"file\"";

        public abstract DeviceSettingsConfigurationInfo GetFeatureModel(MemoryStream file, string[] deviceIds);

        public override DeviceSettingsConfigurationInfo GetFeatureModel(MemoryStream file) => GetFeatureModel(file, Array.Empty<string>());

        public override List<System.Tuple<string, Stream>> GetFile(DeviceSettingsConfigurationInfo model) => GetFile(model, null, null);

        public List<System.Tuple<string, Stream>> GetFile(DeviceSettingsConfigurationInfo model, string replicateDeviceId, int? taskId)
        {
            // The registry lookup and the POST below block on .Result.
            string route = DeviceSettingsRoutes.DeviceSettingRouteHelper(IoC.Instance().Get<OBROVIK.Utility.Communication.Clients.Abstract.IRegistryClient>().GetService(OBROVIK.Utility.DomainModel.Service.ServiceName.DeviceSettings).Result.ServiceEndpoint.ToString(),
                "settings/template/save");
            var result = PostHelper.GetRequestParamsAsStream(route,
                model.DeviceSetting,
                GetSaveFileParam(replicateDeviceId, taskId)).Result;

            // Any status other than 200 OK throws, naming the route that failed.
            if (result.StatusCode != System.Net.HttpStatusCode.OK)
            {
                throw new System.Exception($"bad request from {route}");
            }
            Stream file = result.Content.ReadAsStreamAsync().Result;
            // The response is buffered into a MemoryStream so it can be read more than once: first
            // by the XML check, then for naming or unpacking.
            MemoryStream ms = new MemoryStream();
            file.CopyTo(ms);
            ms.Position = 0;

            // A response that parses as XML becomes one entry named from its detected feature.
            if (TryParseXML(ms))
            {
                string fileName = GetXMLFileName(ms);
                return new List<System.Tuple<string, Stream>>() { new System.Tuple<string, Stream>(fileName, ms) };
            }
            else
            {
                // Otherwise the response is treated as a zip archive, and each entry becomes its
                // own named stream.
                return GetALLXMLFiles(ms);
            }
        }
    }

}
