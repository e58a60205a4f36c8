/*
 * Returns a preprocessing output whose invalid-entry list and preprocessed history are both
 * present but empty, showing the shape without data.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;

namespace VELRITIX.Utility.Common.DocumentationExamples.TonerReplacementPrediction;

public class PreprocessingOutputExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        return new PreprocessingOutput
        {
            InvalidTonerEntries = new List<InvalidMetric>
            {

            },
            PreprocessedMetricsHistory = new List<BaseMetrics>
            {

            }
        };
    }
}
