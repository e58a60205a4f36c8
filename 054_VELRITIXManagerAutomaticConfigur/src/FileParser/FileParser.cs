using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

/// <summary>
/// Tells which feature a file of a configuration package holds: an XML document by the name of
/// its root element (the feature's name, possibly followed by a version such as "_v5_2"), a
/// binary file by its file name (IEP_DOC_S1 ...).
/// </summary>
public class FileParser : IFileParser
{
    /// <inheritdoc/>
    public MultiSetFeatures GetFeatureService(MemoryStream doc)
    {
        try
        {
            var root = XDocument.Load(doc).Root?.Name.LocalName;
            return root == null ? MultiSetFeatures.None : FeatureByName(root);
        }
        catch (Exception)
        {
            return MultiSetFeatures.None;
        }
        finally
        {
            doc.Position = 0;
        }
    }

    /// <inheritdoc/>
    public MultiSetFeatures GetBinaryFilename(MemoryStream doc, string name)
    {
        var fileName = Path.GetFileNameWithoutExtension(name ?? string.Empty);
        var feature = FeatureByName(fileName);
        return feature.ToString().StartsWith("IEP_", StringComparison.Ordinal) ? feature : MultiSetFeatures.None;
    }

    /// <summary>
    /// The feature whose name is the given name, or its longest one that the name starts with
    /// followed by "_" (a versioned name); None when there is none.
    /// </summary>
    private static MultiSetFeatures FeatureByName(string name)
    {
        return Enum.GetValues<MultiSetFeatures>()
            .Where(f => f != MultiSetFeatures.None)
            .Where(f => name == f.ToString() || name.StartsWith(f + "_", StringComparison.Ordinal))
            .OrderByDescending(f => f.ToString().Length)
            .FirstOrDefault();
    }
}
