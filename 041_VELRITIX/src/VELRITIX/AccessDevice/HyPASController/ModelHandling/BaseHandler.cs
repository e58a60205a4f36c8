/*
 * Base for handlers that load one XML configuration file from the entry assembly's directory. A
 * subclass sets HANDLER_FILENAME in its constructor, then Init loads that file into document,
 * which the subclass parses.
 */
using Microsoft.Extensions.Logging;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.HyPASController.ModelHandling;

/// <summary>
///     Defines base handler object
/// </summary>
internal class BaseHandler
{
    protected static readonly ILogger _logger = OBROVIK.Utility.Common.Log.Logger.Create<BaseHandler>();

    /// <summary>
    ///     XmlDocument of file to be handled.
    /// </summary>
    protected XmlDocument document;

    /// <summary>
    ///     Handler Initialize.
    /// </summary>
    /// <returns>True if success</returns>
    public bool Init()
    {
        var result = true;
        // The file is loaded only while document is null, so later Init calls reuse the first load
        // and return true.
        if (document is null)
        {
            var dllInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            var aPath = Path.Combine(dllInfo.Directory.FullName, HANDLER_FILENAME);
            // If HANDLER_FILENAME is left empty, aPath is the directory itself, File.Exists is
            // false and this throws.
            if (!File.Exists(aPath))
            {
                _logger.LogError("BaseHandler.Init(): HyPAS BaseHandler config file not exist");
                throw new FileNotFoundException("exc_user_file_not_found", aPath);
            }

            var aFile = File.OpenRead(aPath);
            document = new XmlDocument();
            document.Load(aFile);
            result = true;
        }

        return result;
    }

    protected void ThrowNotInitedException(BaseHandler handler)
    {
    }

    protected string HANDLER_FILENAME = string.Empty;
}
