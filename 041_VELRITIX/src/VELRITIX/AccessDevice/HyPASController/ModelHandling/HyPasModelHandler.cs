/*
 * Gathers the names of SOAP-capable device models from an XML list. The constructor loads the
 * configured file through BaseHandler.Init and parses it, and the other overloads add names from
 * further files or documents to the same list.
 */
using Microsoft.Extensions.Logging;
using System.Xml;

namespace VELRITIX.AccessDevice.HyPASController.ModelHandling;

/// <summary>
///     This one support parsing models and versions from files
/// </summary>
internal sealed class HyPasModelHandler : BaseHandler
{
    public const string Xpath = "model-list//model";
    public const string NameAttribute = "name";
    public IList<string> SoapProtocolSupportModels => soapProtocolSupportModels;

    private readonly List<string> soapProtocolSupportModels = new();

    public HyPasModelHandler()
    {
        HANDLER_FILENAME = Path.Combine("Conf", "HyPAS_KM-WSDL_ReadyModels.xml");
        if (Init())
        {
            ParseHandlerFile(document);
        }
    }

    public bool ParseHandlerFile()
    {
        return ParseHandlerFile(HANDLER_FILENAME);
    }

    /// <summary>
    /// A relative path resolves against the working directory, not the assembly directory that Init
    /// uses, and the local document leaves the field untouched.
    /// </summary>
    public bool ParseHandlerFile(string path)
    {
        var document = new XmlDocument();
        var aFile = File.OpenRead(path);
        document.Load(aFile);
        return ParseHandlerFile(document);
    }

    public bool ParseHandlerFile(XmlDocument xmlDocument)
    {
        var result = false;

        // Takes model elements at any depth. Each non-empty name attribute is appended, duplicates
        // included, and a single addition makes the result true.
        var modelList = xmlDocument.GetElementsByTagName("model");
        if (modelList is not null && modelList.Count > 0)
        {
            foreach (XmlElement node in modelList)
            {
                var name = node.Attributes[NameAttribute];
                if (name is not null && !string.IsNullOrEmpty(name.Value))
                {
                    soapProtocolSupportModels.Add(name.Value);
                    result = true;
                }
            }
        }

        return result;
    }
}
