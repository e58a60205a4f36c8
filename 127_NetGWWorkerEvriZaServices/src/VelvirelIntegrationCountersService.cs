/*
 * Loads a device's stored counters, posts them to the Velvirel API and returns an
 * OperationStatusInfo. The request is built by a constructor that PostRequestConstructorFactory
 * chooses per device, and this class then stamps the device ID and the record's time onto it. A
 * missing record gives CountersCannotFind, an unregistered device gives
 * DeviceNotRegisteredInVelvirelIntegrationProcesor, and a false client result or any other
 * exception gives ConnectionsFailed.
 */
namespace NetGW.Worker.EvriZa.Services
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.Extensions.Logging;
    using OBROVIK.DataAccess.Data.Access.DataAccess.Abstract;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.DomainModel.TaskManager.Util;
    using OBROVIK.Utility.Ioc;
    using NetGW.DataAccess.Data.Access.DataAccess.Device.Abstract;
    using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;
    using NetGW.Utility.DomainModel.Settings;
    using NetGW.Utility.DomainModel.VelvirelIntegration;
    using NetGW.Utility.DomainModel.VelvirelIntegration.Enum;
    using NetGW.Worker.EvriZa.Client;
    using NetGW.Worker.EvriZa.Services.Abstract;
    using NetGW.Worker.EvriZa.Services.Counters;
    using OBROVIK.Utility.Common.DistinguishableLogging;
    using OBROVIK.Utility.Common.Security.Logger;
    using OBROVIK.Utility.Common.Security;
    using NetGW.Utility.Communication.Helpers;

    /// <summary>
    /// Service for connection with Velvirel api after intent sent.
    /// </summary>
    public sealed class VelvirelIntegrationCountersService : BaseVelvirelIntegrationService, IVelvirelIntegrationCountersService
    {
        /// <summary>
        /// The lazy logger.
        /// </summary>
        private readonly Lazy<ILogger<VelvirelIntegrationCountersService>> _lazyLogger =
            IoC.Instance().GetLazy<ILogger<VelvirelIntegrationCountersService>>();

        /// <summary>
        /// Gets the logger for logging.
        /// </summary>
        private ILogger<VelvirelIntegrationCountersService> _logger => _lazyLogger.Value;

        /// <summary>
        /// Find counters by device ID then post them to the VELVIREL99.
        /// </summary>
        /// <param name="deviceId">The device ID cipher.</param>
        /// <returns>Operation status of post data.</returns>
        public async Task<OperationStatusInfo> Post(string deviceId)
        {
            try
            {
                _logger.LogDebug("PostCounters(" + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId) + ") in CountersService");
                DeviceCountersGateway counters = _obrovikDeviceDataAccess.GetDeviceCountersGateway(deviceId);
                // Without a counters record nothing is posted, and CountersCannotFind is returned
                // after an error log entry and a failure entry.
                if (counters == null)
                {
                    _logger.LogError("Cannot create request Request is null " + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId));
                    _logger.DistinguishableDordalixLogging(
                        "PostCounters " + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId) + " Cannot find counters", LogStatus.F);
                    return OperationStatusInfo.CountersCannotFind;
                }
                else 
                {
                    // The constructor is selected from the device ID alone. Its Construct result
                    // must have a non-null AllCounterDetails, because the next two lines write to
                    // it.
                    PostCountersRequest request = PostRequestConstructorFactory.GetPostRequestConstructor(deviceId).Construct(counters);
                    // DeviceId and Time are set after construction and override anything the
                    // constructor put there. Time is the record's Added timestamp converted to
                    // milliseconds.
                    request.AllCounterDetails.DeviceId = deviceId;
                    request.AllCounterDetails.Time = DateTimeUtil.DateTimeToMilliSec(counters.Added);
                    // The whole request is serialized to XML and passed through
                    // LogProtector.Protect before logging. This work runs even when debug logging
                    // is disabled, because the string is built before LogDebug is called.
                    _logger.LogDebug("PostCounters(): Device ID = '" + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId) + "'. Post counters model: " + OBROVIK.Utility.Common.Security.LogProtector.Protect(XMLHelper.Serilize(request)));
                    // The client call uses the base class's access token settings and proxy.
                    bool result = await _clinet.PostCounters(request, deviceId, _settings.AccessTokenRequest, _proxy);
                    _logger.LogDebug($"PostCounters The device post counter status for deviceId:{OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId)} is {result}");
                    // A false result maps to ConnectionsFailed, the same status returned for an
                    // exception.
                    return result ? OperationStatusInfo.Ok : OperationStatusInfo.ConnectionsFailed;
                }
            }
            catch (DeviceNotRegisteredException)
            {
                // This status is returned without any log entry.
                return OperationStatusInfo.DeviceNotRegisteredInVelvirelIntegrationProcesor;
            }
            catch (Exception ex)
            {
                // This covers failures from data access, the factory, serialization and the client
                // alike.
                _logger.SecureLogError(ex, $"PostCounters(): Exception occured during posting counters");
                _logger.DistinguishableDordalixLogging("PostCounters Occurred exception " + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId),
                                                           LogStatus.F);
                return OperationStatusInfo.ConnectionsFailed;
            }
        }
    }
}
