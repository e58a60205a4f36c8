/*
 * Returns a one-element array of sample toner levels for four colours, stamped with the current
 * UTC time.
 */
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class TonersCollectionExample : IProvideExamples
{
    public object GetExamples()
    {
        return new[] { new Toners { Black = 100, Cyan = 50, Magenta = 70, Yellow = 30, Added = DateTime.UtcNow } };
    }
}
