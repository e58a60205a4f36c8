/*
 * Builds the same sample prediction as PredictionOutputExample, with the same random ranges and
 * fixed history. It then adds a last replacement date and five empty debug lists for invalid,
 * duplicate and removed toner and counter entries. The random values come from this class's own
 * static Random, separate from the one in PredictionOutputExample.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;

namespace VELRITIX.Utility.Common.DocumentationExamples.TonerReplacementPrediction;

public class PredictionOutputWithDebugInfoExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{

    /// <summary>
    /// Shared by all instances; each GetExamples call draws from it five times, in the order the
    /// initializer lists the fields.
    /// </summary>
    private static Random random = new Random();

    public object GetExamples()
    {

        // Next's upper bound is exclusive, so DateOfEmpty lands 25 to 34 days out and DateOfLow 5
        // to 23, and the low date always comes first. Low (-10 to -1) always stays below High (0
        // to 9). LastTonerReplacementDate is the local date 21 days back, cut to midnight by
        // .Date.
        var result = new PredictionOutputWithDebugInfo
        {
            Result = "Success",
            Message = string.Empty,
            DateOfEmpty = DateTime.Now.AddDays(random.Next(25, 35)),
            DateOfLow = DateTime.Now.AddDays(random.Next(5, 24)),
            PagesToEmpty = random.Next(500, 800),
            ConfidenceInterval = new ConfidenceInterval()
            {
                Low = random.Next(-10, 0),
                High = random.Next(0, 10),
            },
            LastTonerReplacementDate = DateTime.Now.AddDays(-21).Date,
            TonerReplacementHistory = new List<TonerReplacementMetrics>()
            {
                new TonerReplacementMetrics()
                {
                    // Toner goes from 5 to 100 between readings one day apart, with the counter
                    // held at 1000; the input summary reuses the pre-replacement reading.
                    MetricsBeforeReplacement = new BaseMetrics()
                    {
                        Timestamp = new DateTime(2015, 12, 31),
                        TonerLevel = 5,
                        DeviceCounter = 1000
                    },
                    MetricsAtReplacement = new BaseMetrics()
                    {
                        Timestamp = new DateTime(2016, 1, 1),
                        TonerLevel = 100,
                        DeviceCounter = 1000
                    }
                }
            },
            StatsOfLevelBeforeReplacements = new Statistics()
            {

            },
            StatsOfDaysBetweenReplacements = new Statistics()
            {

            },
            StatsOfPagesBetweenReplacements = new Statistics()
            {

            },
            InputSummary = new InputSummary()
            {
                InitialMetrics = new BaseMetrics()
                {
                    Timestamp = new DateTime(2015, 12, 31),
                    TonerLevel = 5,
                    DeviceCounter = 1000
                },
                LastMetrics = new BaseMetrics()
                {
                    Timestamp = new DateTime(2015, 12, 31),
                    TonerLevel = 5,
                    DeviceCounter = 1000
                },
                NoiseRatio = 0.11M,
                DataPointDensity = 0.78M,

                MissingDataPointSummary = new List<MissingInputSummary>()
                {
                    new MissingInputSummary()
                    {
                        // Gap buckets: one 22-day run, four 7-day runs and fourteen single days.
                        ConsecutiveDaysMissing = 22,
                        OccurrenceCount = 1
                    },
                    new MissingInputSummary()
                    {
                        ConsecutiveDaysMissing = 7,
                        OccurrenceCount = 4
                    },
                    new MissingInputSummary()
                    {
                        ConsecutiveDaysMissing = 1,
                        OccurrenceCount = 14
                    }
                }
            },
        };

        // The debug lists are assigned after the initializer and start empty. Toner entries pair a
        // time with a ushort level, counter entries pair a time with a uint, and removed toner
        // entries add a string.
        result.InvalidTonerEntries = new List<Tuple<DateTime, ushort>>();
        result.InvalidCounterEntries = new List<Tuple<DateTime, uint>>();
        result.DuplicateTonerEntries = new List<Tuple<DateTime, ushort>>();
        result.DuplicateCounterEntries = new List<Tuple<DateTime, uint>>();
        result.RemovedTonerEntries = new List<Tuple<DateTime, ushort, string>>();

        return result;
    }
}
