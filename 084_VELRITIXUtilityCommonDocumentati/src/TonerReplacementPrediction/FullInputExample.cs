/*
 * Returns a FullInput with only constructor defaults as the sample toner prediction input.
 */
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;

namespace VELRITIX.Utility.Common.DocumentationExamples.TonerReplacementPrediction;

public class FullInputExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        return new FullInput();
    }
}
