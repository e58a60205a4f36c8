/*
 * Builds a sample toner replacement prediction with randomized dates, page count and confidence
 * bounds, plus fixed history and input-summary figures. One static Random, shared by all
 * instances, supplies the random values, so two calls normally return different predictions. The
 * date fields use local time.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;

namespace VELRITIX.Utility.Common.DocumentationExamples.TonerReplacementPrediction
{
    public sealed class PredictionOutputExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
    {
        /// <summary>
        /// Static, so one generator serves every instance. Next(min, max) excludes max, so Next(25,
        /// 35), for example, gives 25 through 34.
        /// </summary>
        private static Random random = new Random();

        public object GetExamples()
        {
            // DateOfEmpty lands 25 to 34 days ahead and DateOfLow 5 to 23 days ahead, so the low
            // date always comes before the empty date. PagesToEmpty is 500 to 799. Low is -10 to
            // -1 and High is 0 to 9, so Low is always below High.
            return new PredictionOutput
            {
                Result = "Success",
                Message = string.Empty,
                DateOfEmpty = DateTime.Now.AddDays(random.Next(25,35)),
                DateOfLow = DateTime.Now.AddDays(random.Next(5, 24)),
                PagesToEmpty = random.Next(500,800),
                ConfidenceInterval = new ConfidenceInterval()
                {
                    Low = random.Next(-10, 0),
                    High = random.Next(0, 10)
                },
                TonerReplacementHistory = new List<TonerReplacementMetrics>()
                {
                    new TonerReplacementMetrics()
                    {
                        // One replacement record: toner rises from 5 to 100 between readings one
                        // day apart, while DeviceCounter stays at 1000.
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
                            // Three gap buckets: one run of 22 missing days, four runs of 7 and
                            // fourteen runs of 1. InitialMetrics and LastMetrics repeat the
                            // pre-replacement reading, and the three Statistics objects are left
                            // empty.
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
                }
            };
        }
    }
}
