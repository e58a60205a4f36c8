using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;

public interface IFileParser
{
    /// <summary>
    /// Returns the feature a package document describes, with None when it is not recognised.
    /// </summary>
    MultiSetFeatures GetFeatureService(MemoryStream doc);
    /// <summary>
    /// Checks if binary tag contains correct file name and if so, converts the string to feature service.
    /// </summary>
    /// <param name="doc">XML Document</param>
    /// <param name="name">File name</param>
    /// <returns></returns>
    MultiSetFeatures GetBinaryFilename(MemoryStream doc, string name);
}
