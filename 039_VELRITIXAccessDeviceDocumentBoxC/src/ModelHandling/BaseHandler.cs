/*
 * Base for handlers that read one XML configuration file from lib/Conf under the current working
 * directory; a subclass sets HANDLER_FILENAME in its constructor, then Init loads that file into
 * document for the subclass to query.
 */
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.IO;
using System.Xml.Linq;

namespace VELRITIX.AccessDevice.DocumentBoxController.ModelHandling;

public class BaseHandler
{
    protected string HANDLER_FILENAME = string.Empty;
    protected XDocument document;

    public bool Init()
    {
        // Later calls skip loading, so the file is read at most once per instance.
        if (document == null)
        {
            var docFileInfo = new FileInfo($"{Path.Combine(Directory.GetCurrentDirectory(), "lib", "Conf", $"{HANDLER_FILENAME}")}");
            if (!docFileInfo.Exists)
            {
                throw new FileNotFoundException($"Document Box Models file located at '{docFileInfo.FullName}' not found.");
            }

            document = XDocument.Load(docFileInfo.FullName);
        }

        return true;
    }

    /// <summary>
    /// Although it returns void, this always throws.
    /// </summary>
    protected void ThrowNotInitedException(BaseHandler handler)
    {
        throw new HandlerNotInitedException($"{handler.GetType()} is not initialized.", OperationStatusInfo.InternalError); 
    }
}
