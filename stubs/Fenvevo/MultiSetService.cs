// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
//
// The host's multi-set services read and write the settings template files (address book, user
// list, document box and device settings, as XML or a zip of them). Their file formats and readers
// are not part of this checkout, so the composite service here finds no service that reads a
// given file and writes none: it says so through the progress sender's result, as the host does
// for a file it cannot use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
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
                    // The readers of the template formats are the host's and not here.
                    SetOutcome(progressParams, new NoSuitableFilesException(string.Format(
                        "No service here reads {0}: the host program's template readers are not part of this build.", fileName)));
                }
            }

            progressParams.FinishEvent?.Set();
        }

        /// <summary>
        /// Writes the services to the destination file. The template writers are the host's and
        /// not here, so nothing is written and the sender's result says why.
        /// </summary>
        public void Copy(UpdateProgressParams progressParams)
        {
            SetOutcome(progressParams, new NotSupportedException(string.Format(
                "{0} is not written: the host program's template writers are not part of this build.", destinationFile)));
            progressParams.FinishEvent?.Set();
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
