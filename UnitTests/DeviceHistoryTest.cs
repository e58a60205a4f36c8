/*
 * Creates its own Firebird database and registers the device services through the activator, with
 * settings that point at that database. The built provider is published to the IoC locator before
 * any data access is resolved. Four counter rows for device h-1 are then written directly through
 * ADO.NET, and the test counts what GetDeviceCountersHistory returns for each DataRange.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Activation;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// A device's counter history (devices/{id}/counters/log) as 052's device data access reads it
    /// for each range of the enum the route takes, in a Firebird database of this fixture's own.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceHistoryTest
    {
        [Test]
        public void EachRangeReadsTheCountersOfItsDays()
        {
            var connectionString = TestDatabase.Create("ndmdb_h30");
            var services = new ServiceCollection();
            // The deconstructing tuple assignment sets the database settings and the connection
            // string together, so every options consumer sees this test's database.
            services.Configure<AppSettings>(settings => (settings.DatabaseSettings, settings.ConnectionString) = (TestDatabase.Settings, connectionString));
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            new DeviceServiceActivator().Initialize(services);
            using var provider = services.BuildServiceProvider();
            // The locator is process-wide state, which is why the fixture is NonParallelizable. It
            // is set from the same provider that serves the data access below.
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                // Rows dated 0, 20, 100 and 400 days back carry totals 1000, 980, 900 and 600.
                // Each range boundary checked below therefore has a row on either side of it.
                foreach (var daysAgo in new[] { 0, 20, 100, 400 })
                {
                    using var insert = new FbCommand(@"INSERT INTO ""DeviceCounter"" (""device_id"", ""total_total"", ""added_time"") VALUES ('h-1', @total, @added)", connection);
                    insert.Parameters.AddWithValue("total", 1000 - daysAgo);
                    // The dates are taken relative to the moment of the insert, so the row for 0
                    // days lies inside every range.
                    insert.Parameters.AddWithValue("added", DateTime.Now.AddDays(-daysAgo));
                    insert.ExecuteNonQuery();
                }
            }

            var devices = provider.GetRequiredService<IDeviceDataAccess>();
            // Counts traced: all data gives 4. Twelve and six months give 3, since only the
            // 400-day row is out. Three months and 30 days give 2, since the 100-day row drops
            // too. Seven days gives 1, only today's row.
            int Rows(DataRange range) => devices.GetDeviceCountersHistory("h-1", range).Count;

            // The ranges 1-6 the enum documents (the query builders' names are theirs).
            Assert.That(new[] { DataRange.AllAvailableData, DataRange.Past12Months, DataRange.Past6Months, DataRange.Past3Months, DataRange.Past30Days, DataRange.Past7Days }.Select(Rows),
                Is.EqualTo(new[] { 4, 3, 3, 2, 2, 1 }));
        }
    }
}
