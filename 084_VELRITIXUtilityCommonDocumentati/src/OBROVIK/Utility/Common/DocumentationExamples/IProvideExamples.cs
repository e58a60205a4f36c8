namespace OBROVIK.Utility.Common.DocumentationExamples;

/// <summary>
/// Gives the sample object shown for a model in the API documentation.
/// </summary>
public interface IProvideExamples
{
    /// <summary>
    /// Returns the example object.
    /// </summary>
    object GetExamples();
}
