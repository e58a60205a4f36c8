/*
 * Implements IDashboardService as a thin validating layer over IDashboardDataAccess. The two
 * overall statistics pass straight through, and each per-view query first rejects a non-positive
 * viewId or topRecordCount. A rejection is logged and raised as an ArgumentException whose
 * parameter name is set, which DashboardController reports as a 400 naming that parameter. Results
 * from the data-access layer are returned as received, with no filtering or copying here.
 */
using System;
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Dashboard.Services.Abstract;
using VELRITIX.Utility.DomainModel.Dashboard;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.Service.Dashboard
{
    public sealed class DashboardService : IDashboardService
    {
        private readonly IDashboardDataAccess _dashboardDataAccess;
        private readonly ILogger<IDashboardService> _logger;

        /// <summary>
        /// This form resolves both dependencies from the IoC singleton and chains to the main
        /// constructor. The same null checks therefore apply to whatever the container returns.
        /// </summary>
        public DashboardService() : this(IoC.Instance().Get<IDashboardDataAccess>(), IoC.Instance().Get<ILogger<IDashboardService>>())
        {
        }

        /// <summary>
        /// Both dependencies are required, and a null for either throws ArgumentNullException
        /// before any field is set.
        /// </summary>
        public DashboardService(IDashboardDataAccess dashboardDataAccess, ILogger<IDashboardService> logger)
        {
            if (dashboardDataAccess == null)
            {
                throw new ArgumentNullException(nameof(dashboardDataAccess));
            }

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            _dashboardDataAccess = dashboardDataAccess;
            _logger = logger;
        }

        /// <summary>
        /// Pure delegation, with no arguments to validate; any data-access exception reaches the
        /// caller unchanged.
        /// </summary>
        public DeviceStatusStatisticInformation GetDevicesStatusStatistic()
        {
            return _dashboardDataAccess.GetDeviceStatusStatisticInformation();
        }

        public TaskStaticticsInformation GetTaskStatictics()
        {
            return _dashboardDataAccess.GetTaskStatictics();
        }

        public IEnumerable<FewestRemainingDaysPerModel> GetFewestRemainingDaysPerModel(int viewId, int topRecordCount)
        {
            // viewId is checked before topRecordCount, so when both are 0 the error names viewId.
            // Zero and negative values are rejected, so 1 is the smallest accepted value for each.
            if (viewId <= 0)
            {
                _logger.LogError("GetFewestRemainingDaysPerModel() has failed. A view ID cannot be less or equal 0");
                throw new ArgumentException("A view ID cannot be less or equal 0", nameof(viewId));
            }

            if (topRecordCount <= 0)
            {
                _logger.LogError("GetFewestRemainingDaysPerModel() has failed. A record count cannot be less or equal 0");
                throw new ArgumentException("A record count cannot be less or equal 0", nameof(topRecordCount));
            }

            return _dashboardDataAccess.GetFewestRemainingDaysPerModel(viewId, topRecordCount);
        }

        /// <summary>
        /// Applies the same two checks in the same order. fromDate is passed on without any check.
        /// </summary>
        public IEnumerable<HighestCumulativeErrorsPerDevice> GetHighestCumulativeErrorsPerDevice(int viewId, int topRecordCount, DateTime fromDate)
        {
            if (viewId <= 0)
            {
                _logger.LogError("GetHighestCumulativeErrorsPerDevice() has failed. A view ID cannot be less or equal 0");
                throw new ArgumentException("A view ID cannot be less or equal 0", nameof(viewId));
            }

            if (topRecordCount <= 0)
            {
                _logger.LogError("GetHighestCumulativeErrorsPerDevice() has failed. A record count cannot be less or equal 0");
                throw new ArgumentException("A record count cannot be less or equal 0", nameof(topRecordCount));
            }

            return _dashboardDataAccess.GetHighestCumulativeErrorsPerDevice(viewId, topRecordCount, fromDate);
        }

        /// <summary>
        /// Same checks and order as the other per-view queries.
        /// </summary>
        public IEnumerable<HighestDeviceCountersPerModel> GetHighestDeviceCountersPerModel(int viewId, int topRecordCount)
        {   
            if (viewId <= 0)
            {
                _logger.LogError("GetHighestDeviceCountersPerModel() has failed. A view ID cannot be less or equal 0");
                throw new ArgumentException("A view ID cannot be less or equal 0", nameof(viewId));
            }

            if (topRecordCount <= 0)
            {
                _logger.LogError("GetHighestDeviceCountersPerModel() has failed. A record count cannot be less or equal 0");
                throw new ArgumentException("A record count cannot be less or equal 0", nameof(topRecordCount));
            }

            return _dashboardDataAccess.GetHighestDeviceCountersPerModel(viewId, topRecordCount);
        }

        /// <summary>
        /// Same checks and order. The controller rewrites the toner codes afterwards, not this
        /// method.
        /// </summary>
        public IEnumerable<LowestTonerPercentagePerModel> GetLowestTonerPercentagePerModel(int viewId, int topRecordCount)
        {
            if (viewId <= 0)
            {
                _logger.LogError("GetLowestTonerPercentagePerModel() has failed. A view ID cannot be less or equal 0");
                throw new ArgumentException("A view ID cannot be less or equal 0", nameof(viewId));
            }

            if (topRecordCount <= 0)
            {
                _logger.LogError("GetLowestTonerPercentagePerModel() has failed. A record count cannot be less or equal 0");
                throw new ArgumentException("A record count cannot be less or equal 0", nameof(topRecordCount));
            }

            return _dashboardDataAccess.GetLowestTonerPercentagePerModel(viewId, topRecordCount);
        }

        public IEnumerable<Notification> GetNotifications(int topMessageCount)
        {
            throw new NotSupportedException();
        }
    }
}
