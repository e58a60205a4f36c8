/*
 * Shared helpers for proxies that turn a feature stream into a model and back into named file
 * streams. GetALLXMLFiles unpacks a zip archive into in-memory entries, naming each through
 * GetXMLFileName, which detects the feature from the entry's content. TryParseXML tests whether a
 * stream is well-formed XML. Both rewind streams to position 0 so the caller can read them again.
 * GetSaveFileParam builds the parameters for a save request.
 */
using VELRITIX.Manager.AutomaticConfiguration.Models;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract
{
    public abstract class BaseZipFileProxy<T>
        : IServiceFileProxy<T
        , List<System.Tuple<string, Stream>>>
    {
        public abstract T GetFeatureModel(MemoryStream file);
        public abstract List<System.Tuple<string, Stream>> GetFile(T model);

        protected string GetXMLFileName(MemoryStream ms)
        {
            // Feature detection reads the stream, so the rewind below lets the caller reuse the
            // same stream, e.g. as the returned entry content.
            MultiSetFeatures fetaure = ((IFileParser)new FileParser()).GetFeatureService(ms);
            ms.Position = 0;
            // For example, a DeviceSettings feature yields "DeviceSettings.xml".
            return $"{fetaure.ToString()}.xml";
        }

        protected List<System.Tuple<string, Stream>> GetALLXMLFiles(MemoryStream stream)
        {
            List<System.Tuple<string, Stream>> zipfile = new List<System.Tuple<string, Stream>>();

            try
            {
                ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read);
                foreach (ZipArchiveEntry item in archive.Entries)
                {
                    // Each entry is copied into its own MemoryStream and rewound before naming, so
                    // the returned stream starts at the beginning.
                    Stream entryFile = item.Open();
                    MemoryStream memStream = new MemoryStream();
                    entryFile.CopyTo(memStream);
                    memStream.Position = 0;
                    zipfile.Add(new System.Tuple<string, Stream>(GetXMLFileName(memStream), memStream));
                }
            }
            catch (System.Exception) { }
            return zipfile;
        }

        protected bool TryParseXML(MemoryStream ms)
        {
            bool result = true;
            try
            {
                XDocument.Load(ms);
            }
            catch (System.Exception)
            {
                result = false;
            }
            finally
            {
                // The stream is rewound whether or not parsing succeeded, so the same stream can
                // still be named or unpacked as a zip.
                ms.Position = 0;
            }
            return result;
        }

        /// <summary>
        /// A null device id becomes an empty string, and taskId is added only when present:
        /// ("dev1", 5) gives replicateDeviceId=dev1 and taskId=5, while (null, null) gives only an
        /// empty replicateDeviceId.
        /// </summary>
        protected internal static IDictionary<string, string> GetSaveFileParam(string replicateDeviceId, int? taskId)
        {
            Dictionary<string, string> fileParams = new Dictionary<string, string>()
            {
                { "replicateDeviceId", replicateDeviceId ?? string.Empty }
            };

            if (taskId.HasValue)
            {
                fileParams.Add("taskId", taskId.Value.ToString());
            }

            return fileParams;
        }
    }
}
