// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
//
// The host's multi-set services read and write the settings template files (address book, user
// list, document box, as XML or a zip of them). The host's own file formats are not part of this
// checkout; the services here keep the form part 111's own code reads and writes: a feature's
// document is XML whose root element is the feature's name, and a multi-file template (.zip)
// holds it as the entry "<feature>.xml". Its content is the settings' value objects as
// XmlSerializer writes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet;

namespace Fenvevo.Device.Services.MultiSetService
{
    /// <summary>
    /// One feature's settings service (address book, user list, ...). Implementations have a
    /// public parameterless constructor, which gives an empty service.
    /// </summary>
    public interface IMultiSetService
    {
    }

    /// <summary>
    /// A feature's service over its template document (see the file's top).
    /// </summary>
    public abstract class TemplateService : IMultiSetService
    {
        /// <summary>The feature's name: its document's root element and entry name.</summary>
        public abstract string Feature { get; }

        /// <summary>The settings: the document's root object.</summary>
        public abstract object Settings { get; set; }

        /// <summary>A copy of the settings, made through their document.</summary>
        public object CopySettings()
        {
            var stream = new MemoryStream();
            Write(stream);
            stream.Position = 0;
            return new XmlSerializer(Settings.GetType()).Deserialize(stream);
        }

        /// <summary>The settings' document as text.</summary>
        public string ToText()
        {
            var stream = new MemoryStream();
            Write(stream);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        public void Read(string document)
        {
            Settings = new XmlSerializer(Settings.GetType()).Deserialize(new StringReader(document));
        }

        public void Write(Stream document)
        {
            new XmlSerializer(Settings.GetType()).Serialize(document, Settings);
        }
    }

    /// <summary>
    /// What a long-running service call reports to: the sender that shows progress and keeps the
    /// outcome, the event set when the call is done, and the call's result.
    /// </summary>
    public class UpdateProgressParams
    {
        public UpdateProgressParams()
        {
        }

        public UpdateProgressParams(IProgressSender progressSender, ManualResetEvent finishEvent, bool updateProgressSenderHeader)
        {
            ProgresssSender = progressSender;
            FinishEvent = finishEvent;
            UpdateProgressSenderHeader = updateProgressSenderHeader;
        }

        public IProgressSender ProgresssSender { get; set; }

        public ManualResetEvent FinishEvent { get; set; }

        /// <summary>Whether the call may change the sender's header text.</summary>
        public bool UpdateProgressSenderHeader { get; set; }

        /// <summary>The call's result; after SetSourceFile, the list of services that read the file.</summary>
        public object Result { get; set; }
    }

    /// <summary>
    /// Runs the services of device groups together: reads a source template into the services of
    /// the destination type's group, or copies the services to a destination file.
    /// </summary>
    public class CompositeSettingsService
    {
        private Dictionary<string, List<IMultiSetService>> groups = new Dictionary<string, List<IMultiSetService>>();
        private readonly List<IMultiSetService> initializedServices = new List<IMultiSetService>();
        private string destinationType;
        private string sourceFile;
        private string destinationFile;

        /// <summary>The services that read the last source file.</summary>
        public List<IMultiSetService> InitializedServices
        {
            get { return new List<IMultiSetService>(initializedServices); }
        }

        /// <summary>Sets the services of each device group (model name to its services).</summary>
        public void SetDeviceGroupsAndCopiers(Dictionary<string, List<IMultiSetService>> deviceGroupsAndServices)
        {
            groups = new Dictionary<string, List<IMultiSetService>>(deviceGroupsAndServices);
        }

        /// <summary>Sets the model whose group's services read the source.</summary>
        public void SetDestinationType(string destinationType)
        {
            this.destinationType = destinationType;
        }

        public void SetDestinationFile(string destinationFile)
        {
            this.destinationFile = destinationFile;
        }

        /// <summary>
        /// Reads <paramref name="fileName"/> into the destination group's services; null clears
        /// the source. <see cref="UpdateProgressParams.Result"/> gets the services that read it; a
        /// file that can't be read puts a <see cref="SourceCommunicationException"/>, one that no
        /// service reads a <see cref="NoSuitableFilesException"/>, in the sender's result.
        /// </summary>
        public void SetSourceFile(string fileName, UpdateProgressParams progressParams)
        {
            initializedServices.Clear();
            sourceFile = fileName;
            progressParams.Result = new List<IMultiSetService>();
            if (fileName != null)
            {
                List<IMultiSetService> services;
                if (!File.Exists(fileName))
                {
                    SetOutcome(progressParams, new SourceCommunicationException(string.Format("The file {0} can't be read.", fileName)));
                }
                else if (destinationType == null || !groups.TryGetValue(destinationType, out services) || services.Count == 0)
                {
                    SetOutcome(progressParams, new NoSuitableFilesException(string.Format("No service is set for the model {0}.", destinationType)));
                }
                else
                {
                    try
                    {
                        Dictionary<string, string> documents = ReadDocuments(fileName);
                        foreach (TemplateService service in services.OfType<TemplateService>())
                        {
                            string document;
                            if (documents.TryGetValue(service.Feature, out document))
                            {
                                service.Read(document);
                                initializedServices.Add(service);
                            }
                        }
                        progressParams.Result = InitializedServices;
                        if (initializedServices.Count == 0)
                        {
                            SetOutcome(progressParams, new NoSuitableFilesException(string.Format("{0} holds no settings of the features of {1}.", fileName, destinationType)));
                        }
                    }
                    catch (Exception e) when (e is IOException || e is InvalidDataException || e is InvalidOperationException)
                    {
                        SetOutcome(progressParams, new SourceCommunicationException(string.Format("The file {0} can't be read: {1}", fileName, e.Message)));
                    }
                }
            }

            progressParams.FinishEvent?.Set();
        }

        /// <summary>
        /// Writes the services of every group to the destination file: a multi-file template
        /// (.zip) gets an entry for each, a single-file template the one feature's document. A
        /// failure (such as <see cref="UnauthorizedAccessException"/>) is put in the sender's result.
        /// </summary>
        public void Copy(UpdateProgressParams progressParams)
        {
            SetOutcome(progressParams, null);
            try
            {
                List<TemplateService> services = groups.Values.SelectMany(s => s).OfType<TemplateService>().ToList();
                using (Stream file = File.Create(destinationFile))
                {
                    if (!IsZip(destinationFile))
                    {
                        services[0].Write(file);
                    }
                    else
                    {
                        using (var archive = new ZipArchive(file, ZipArchiveMode.Create))
                        {
                            foreach (TemplateService service in services)
                            {
                                using (Stream entry = archive.CreateEntry(service.Feature + ".xml").Open())
                                {
                                    service.Write(entry);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SetOutcome(progressParams, e);
            }
            progressParams.FinishEvent?.Set();
        }

        private static bool IsZip(string fileName)
        {
            return ".zip".Equals(Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The XML documents of a template by their root element's name; text that is no XML is left out.</summary>
        private static Dictionary<string, string> ReadDocuments(string fileName)
        {
            var texts = new List<string>();
            if (!IsZip(fileName))
            {
                texts.Add(File.ReadAllText(fileName));
            }
            else
            {
                using (ZipArchive archive = ZipFile.OpenRead(fileName))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        using (var reader = new StreamReader(entry.Open()))
                        {
                            texts.Add(reader.ReadToEnd());
                        }
                    }
                }
            }

            var documents = new Dictionary<string, string>();
            foreach (string text in texts)
            {
                try
                {
                    XmlReader reader = XmlReader.Create(new StringReader(text));
                    reader.MoveToContent();
                    documents[reader.LocalName] = text;
                }
                catch (XmlException)
                {
                }
            }
            return documents;
        }

        private static void SetOutcome(UpdateProgressParams progressParams, object outcome)
        {
            if (progressParams.ProgresssSender != null)
            {
                progressParams.ProgresssSender.Result = outcome;
            }
        }
    }
}
