/*
 * Turns rows from an IDataReader into device domain objects: adaptor parameters, existing-device
 * details, model information and activation records with decrypted keys. The three single-row
 * readers call Read once and return null when there is no row. The two collection readers loop
 * until the reader is exhausted and return an empty list when there are no rows. MapAdaptorParams
 * does not advance the reader, so the readers that use it call it only after a successful Read.
 * Both activation readers decrypt keys through one shared static encryption instance.
 */
namespace VELRITIX.DataAccess.Data.Device
{
    using System.Data;
    using System.Collections.Generic;
    using OBROVIK.DataAccess.DbController.Extensions;

    using OBROVIK.Utility.Common.Security;
    using OBROVIK.Utility.Common.Security.Abstract;
    
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
    using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
    using VELRITIX.Utility.DomainModel.HyPASApplications;
    
    /// <summary>
    /// Holds only static members; the static encryption instance is shared by both activation
    /// readers.
    /// </summary>
    public class DeviceWorkerConverter
    {
        /// <summary>
        /// Шифрование ключей активации.
        /// </summary>
        private static readonly IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
          /// Конвертация <see cref="IDataReader"/> во  <see cref="DeviceAdaptorParams"/>.
          /// </summary>
          /// <param name="d"><see cref="IDataReader"/>.</param>
          /// <returns>Объект <see cref="DeviceAdaptorParams"/>.</returns>
          internal static DeviceAdaptorParams ReadAdaptorParams(IDataReader d)
        {
            if (!d.Read())
            {
                // With no row there are no adaptor parameters, so the caller gets null rather than
                // an empty object.
                return null;
            }
            else
            {
                return MapAdaptorParams(d);
            }
        }

        /// <summary>
        /// Конвертация <see cref="IDataReader"/> во  <see cref="ExistingDeviceInfo"/>.
        /// </summary>
        /// <param name="d"><see cref="IDataReader"/>.</param>
        /// <returns>Объект <see cref="ExistingDeviceInfo"/>.</returns>
        internal static ExistingDeviceInfo ReadExistingDeviceInfo(IDataReader d)
        {
            if (!d.Read())
            {
                return null;
            }
            else
            {
                var res = new ExistingDeviceInfo
                {
                    DeviceId = d.GetString(d.GetOrdinal("device_id")),
                    ProhibitAutoNicChange = d.GetBoolean(d.GetOrdinal("prohibit_auto_nic_change"))
                };
                // Reads the adaptor columns from the same row already positioned by Read above, so
                // both objects describe one record.
                var deviceAdaptorParams = MapAdaptorParams(d);
                if (deviceAdaptorParams == null)
                {
                    return null;
                }
                res.AdaptorParams = deviceAdaptorParams;
                return res;
            }
        }

        /// <summary>
        /// Конвертация <see cref="IDataReader"/> во  <see cref="DeviceAdaptorParams"/>.
        /// </summary>
        /// <param name="d"><see cref="IDataReader"/>.</param>
        /// <returns>Объект <see cref="DeviceAdaptorParams"/>.</returns>
        internal static DeviceAdaptorParams MapAdaptorParams(IDataReader d)
        {
            DeviceConnectionParams deviceConnectionParams = new DeviceConnectionParams();

            // When the connection columns cannot be filled, the adaptor is still built, but with
            // null connection parameters, and the remaining columns are read as usual.
            if (!DeviceConverter.FillConnectionParams(d, deviceConnectionParams))
            {
                deviceConnectionParams = null;
            }

            var adaptorParams = new DeviceAdaptorParams(deviceConnectionParams);
            adaptorParams.BaseModelName = d.GetStringNullable("base_model_name");
            adaptorParams.BrandName = d.GetStringNullable("brand_name");
            // Unlike most neighbouring columns, ip_address and serial_number are read without the
            // nullable helper, so the row is expected to carry values for them.
            adaptorParams.IpAddress = d.GetString(d.GetOrdinal("ip_address"));
            // A missing model name becomes an empty string, while base_model_name and brand_name
            // stay null.
            adaptorParams.ModelName = d.GetStringNullable("model_name") ?? string.Empty;
            adaptorParams.SerialNumber = d.GetString(d.GetOrdinal("serial_number"));
            // A NULL is_local_device_agent yields false; otherwise the stored boolean is read a
            // second time by ordinal.
            adaptorParams.IsLocalDeviceAgent = d.GetBooleanNullable("is_local_device_agent") == null ? default(bool) : d.GetBoolean(d.GetOrdinal("is_local_device_agent"));
            adaptorParams.DomainName = d.GetStringNullable("domain_name");
            string fw = d.GetStringNullable("system_firmware");
            if (!string.IsNullOrEmpty(fw))
            {
                // Keeps everything after the first dot; for example "AB.1.2" becomes "1.2". With
                // no dot, IndexOf returns -1, so Substring(0) keeps the whole string.
                adaptorParams.SystemFirmwareVersion = fw.Substring(fw.IndexOf('.') + 1); // Убираем EM и KM из начала строки для унификации с FW, получаемым с принтера.
            }

            adaptorParams.MacAddress = d.GetStringNullable("mac_address");
            adaptorParams.HostName = d.GetStringNullable("host_name");

            return adaptorParams;
        }

        /// <summary>
        /// Конвертация <see cref="IDataReader"/> во  <see cref="DeviceInfo"/>.
        /// </summary>
        /// <param name="d"><see cref="IDataReader"/>.</param>
        /// <returns>Объект <see cref="DeviceInfo"/>.</returns>
        internal static DeviceInfo ReadDeviceInfo(IDataReader d)
        {
            if (!d.Read())
            {
                return null;
            }
            else
            {
                // Only these three columns are mapped; other DeviceInfo members keep their
                // defaults.
                var deviceInfo = new DeviceInfo
                {
                    BaseModelName = d.GetStringNullable("base_model_name"),
                    ModelName = d.GetStringNullable("model_name"),
                    FaxSystemFirmware = d.GetStringNullable("fax_system_firmware")
                };
                return deviceInfo;
            }
        }

        /// <summary>
        /// Конвертация <see cref="IDataReader"/> в коллекцию <see cref="ActivateApplicationInfo"/>.
        /// </summary>
        /// <param name="d"><see cref="IDataReader"/>.</param>
        /// <returns>Коллекция <see cref="ActivateApplicationInfo"/>.</returns>
        internal static IEnumerable<ActivateApplicationInfo> ReadActivateApplicationInfos(IDataReader d)
        {
            var activateApplicationInfos = new List<ActivateApplicationInfo>();
            // Each remaining row becomes one entry, so the result is empty, never null, when the
            // query returns nothing.
            while (d.Read())
            {
                var info = new ActivateApplicationInfo()
                {
                    DeviceId = d.GetString(d.GetOrdinal("device_id")),
                    ApplicationId = d.GetString(d.GetOrdinal("application_id")),
                    LicenseKey = encryption.Decrypt(d.GetString(d.GetOrdinal("activation_key"))),
                    LicenseType = d.GetBoolean(d.GetOrdinal("is_official_license_type")) ? HyPASLicenseType.Official : HyPASLicenseType.UnOfficial
                };

                activateApplicationInfos.Add(info);
            }

            return activateApplicationInfos;
        }

        /// <summary>
        /// Конвертация <see cref="IDataReader"/> в коллекцию <see cref="ActivationInfo"/>.
        /// </summary>
        /// <param name="d"><see cref="IDataReader"/>.</param>
        /// <returns>Коллекция <see cref="ActivationInfo"/>.</returns>
        internal static IEnumerable<ActivationInfo> ReadActivationInfos(IDataReader d)
        {
            var activationInfos = new List<ActivationInfo>();
            // Follows the same loop as ReadActivateApplicationInfos, again yielding an empty list
            // when there are no rows.
            while (d.Read())
            {
                var info = new ActivationInfo()
                {
                    DeviceId = d.GetString(d.GetOrdinal("device_id")),
                    Type = d.GetEnum<OptionalFunctionType>("type"),
                    KeyOrProductId = encryption.Decrypt(d.GetString(d.GetOrdinal("activation_key")))
                };

                activationInfos.Add(info);
            }

            return activationInfos;
        }
    }
}
