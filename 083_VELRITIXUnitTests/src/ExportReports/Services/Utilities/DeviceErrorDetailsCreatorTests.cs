/*
 * Tests for DeviceErrorDetailsCreator, which takes errors through AddDeviceErrorItem(device,
 * error, end time) and returns detail items from GetDeviceErrorDetails. The tests check that an
 * error spanning several days gives one item for each calendar day it touches, that repeated
 * errors with the same reason on the same day merge into one item per reason, and that an item's
 * Duration is counted in hours. SetUp gives each test a new creator and an empty ReportDeviceInfo.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.UnitTests.ExportReports.Services.Utilities
{
    [TestFixture]
    public class DeviceErrorDetailsCreatorTests
    {
        private DeviceErrorDetailsCreator _service;
        private ReportDeviceInfo _deviceInfo;

        [SetUp]
        public void SetUp()
        {
            _service = new DeviceErrorDetailsCreator();
            _deviceInfo = new ReportDeviceInfo();
        }

        [TearDown]
        public void TearDown()
        {
            _service = null;
            _deviceInfo = null;
        }

        [TestCase(1)]
        [TestCase(3)]
        [TestCase(5)]
        public void DeviceErrorDetailsCreator_CreateCoupleDaysErrors(int daysCount)
        {
            DateTime date = DateTime.UtcNow;
            OutOfServiceErrorInfo errorInfo = new OutOfServiceErrorInfo()
            {
                Detected = date,
                Reason = GeneralOutOfServiceReason.Misfeed
            };

            // Example with daysCount 3: the error starts now and ends 3 days later. It touches the
            // start day, two whole days and the end day, which gives 4 items.
            _service.AddDeviceErrorItem(_deviceInfo, errorInfo, date.AddDays(daysCount));
            var result = _service.GetDeviceErrorDetails();

            ClassicAssert.NotNull(result);
            //+1 because we last day also counted as separate day in separate OutOfOperationDetails item
            ClassicAssert.AreEqual(daysCount + 1, result.Count());
        }

        [TestCase(3, GeneralOutOfServiceReason.Misfeed, GeneralOutOfServiceReason.DuplexUnit)]
        public void DeviceErrorDetailsCreator_AddSameErrorCoupleTimesPerDay(int count, params GeneralOutOfServiceReason[] errorCodes)
        {
            DateTime date = DateTime.UtcNow;
            List<OutOfServiceErrorInfo> errors = new List<OutOfServiceErrorInfo>();
            for (int i = 0; i < count; i++)
            {
                foreach (GeneralOutOfServiceReason errorCode in errorCodes)
                {
                    errors.Add(new OutOfServiceErrorInfo()
                    {
                        Detected = date,
                        Reason = errorCode
                    });
                }
            }

            foreach (OutOfServiceErrorInfo error in errors)
            {
                _service.AddDeviceErrorItem(_deviceInfo, error, date);
            }

            var result = _service.GetDeviceErrorDetails();

            ClassicAssert.NotNull(result);
            // Six errors are added and 2 items are expected, so repeats of one reason on one day
            // collapse into a single item.
            ClassicAssert.AreEqual(errorCodes.Count(), result.Count());
        }

        [TestCase(2, 2, GeneralOutOfServiceReason.Misfeed)]
        public void DeviceErrorDetailsCreator_CheckCalculatedDuration(
            int count, 
            int hours, 
            GeneralOutOfServiceReason errorCode)
        {
            // Local 10:00, so the span ends the same local day: the creator splits errors at
            // local midnight, and a start in the last hours of the day gave two shorter slices.
            DateTime date = DateTime.Today.AddHours(10).ToUniversalTime();
            List<OutOfServiceErrorInfo> errors = new List<OutOfServiceErrorInfo>();
            for (int i = 0; i < count; i++)
            {
                errors.Add(new OutOfServiceErrorInfo()
                {
                    Detected = date,
                    Reason = errorCode
                });
            }

            foreach (OutOfServiceErrorInfo error in errors)
            {
                _service.AddDeviceErrorItem(_deviceInfo, error, date.AddHours(hours));
            }

            var result = _service.GetDeviceErrorDetails();

            ClassicAssert.NotNull(result);
            // Two identical two-hour errors must give Duration 2, not 4, so duplicates are not
            // summed. If the result were empty, FirstOrDefault would return null and the test
            // would fail with an exception instead of an assertion.
            ClassicAssert.AreEqual(hours, result.FirstOrDefault().Duration);
        }
    }
}
