using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using VELRITIX.Service.TonerReplacementPrediction.Controllers;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 081's full prediction through its controller, on a history of three cartridges.
    /// </summary>
    [TestFixture]
    public class TonerPredictionTest
    {
        [Test]
        public void TheReplacementHistoryNamesTheCartridgesOfTheReadings()
        {
            // A level falling 2 a day from 100; a new cartridge (TK-n, serial TSN-n) when it reaches 4.
            var history = new List<FullMetrics>();
            ushort level = 100;
            int cartridge = 1;
            for (int day = 0; day < 140; day++)
            {
                history.Add(new FullMetrics
                {
                    Timestamp = new DateTime(2026, 6, 1, 9, 0, 0).AddDays(day), TonerLevel = level, TonerCapacity = 100,
                    DeviceCounter = (uint)(10000 + 120 * day), TonerName = "TK-" + cartridge, TonerSerialNumber = "TSN-" + cartridge
                });
                level -= 2;
                if (level < 4)
                {
                    level = 100;
                    cartridge++;
                }
            }

            var controller = new TonerReplacementPredictionServiceController(NullLogger<TonerReplacementPredictionServiceController>.Instance);
            var output = (PredictionOutput)((ObjectResult)controller.FullModePredict("dev-1", "Black", new FullInput { DeviceHistory = history })).Value;

            Assert.That(output.Result, Is.EqualTo("Success"), output.Message);
            Assert.That(output.TonerReplacementHistory.Select(r => (r.MetricsBeforeReplacement.TonerName, r.MetricsAtReplacement.TonerName, r.MetricsAtReplacement.TonerSerialNumber)),
                Is.EqualTo(new[] { ("TK-1", "TK-2", "TSN-2"), ("TK-2", "TK-3", "TSN-3") }));
        }

        [Test]
        public void APageCounterResetBetweenReplacementsGivesNoHugePageGap()
        {
            // As above, but the page counter starts again from 0 on day 61, and the second
            // cartridge is changed at level 50 (named by its new serial number).
            var history = new List<FullMetrics>();
            ushort level = 100;
            int cartridge = 1;
            uint counter = 10000;
            for (int day = 0; day < 140; day++)
            {
                history.Add(new FullMetrics
                {
                    Timestamp = new DateTime(2026, 6, 1, 9, 0, 0).AddDays(day), TonerLevel = level, TonerCapacity = 100,
                    DeviceCounter = counter, TonerName = "TK-" + cartridge, TonerSerialNumber = "TSN-" + cartridge
                });
                level -= 2;
                counter = day == 60 ? 0 : counter + 120;
                if (level < 4 || (cartridge == 2 && level <= 50))
                {
                    level = 100;
                    cartridge++;
                }
            }

            var controller = new TonerReplacementPredictionServiceController(NullLogger<TonerReplacementPredictionServiceController>.Instance);
            var output = (PredictionOutput)((ObjectResult)controller.FullModePredict("dev-1", "Black", new FullInput { DeviceHistory = history })).Value;

            Assert.That(output.Result, Is.EqualTo("Success"), output.Message);
            // No page gap between replacements is larger than all the pages of the history.
            Assert.That(output.StatsOfPagesBetweenReplacements.Maximum, Is.LessThan(120 * 140));
        }

        [Test]
        [TestCase("2026-10-20 09:00:00,100")]
        [TestCase("2026-10-20 09:00:00,100,40")]
        public void AShortCsvRowDoesNotFailTheDebugPrediction(string shortRow)
        {
            // The first test's history as CSV (the date in the first column, the level in the
            // third, the page counter in the sixth), and one row with a date but cut short.
            var rows = new List<string>();
            ushort level = 100;
            int cartridge = 1;
            for (int day = 0; day < 140; day++)
            {
                rows.Add($"{new DateTime(2026, 6, 1, 9, 0, 0).AddDays(day):yyyy-MM-dd HH:mm:ss},100,{level},TK-{cartridge},TSN-{cartridge},{10000 + 120 * day}");
                level -= 2;
                if (level < 4)
                {
                    level = 100;
                    cartridge++;
                }
            }
            rows.Add(shortRow);

            var controller = new TonerReplacementPredictionServiceController(NullLogger<TonerReplacementPredictionServiceController>.Instance);
            var output = (PredictionOutputWithDebugInfo)((ObjectResult)controller.FullModePredictDebug("dev-1", "Model", "Black", null, new DeviceHistoryCsv { Data = string.Join("\n", rows) })).Value;

            Assert.That(output.Result, Is.EqualTo("Success"), output.Message);
        }
    }
}
