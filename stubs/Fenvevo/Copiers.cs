// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here. The
// feature copiers themselves (address book, user list, ...) are add-ins of the host, found under
// "/Fenvevo/DeviceMultiSet/Copiers"; none is part of this build.
using System.Collections.Generic;
using System.Threading;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Services.MultiSetService;

namespace Fenvevo.Device.Applications.CommonMultiSet.Copiers
{
    /// <summary>
    /// One multi-set feature: its settings service, the model it is set up for, and its editor.
    /// </summary>
    public interface IMultiSetCopier
    {
        /// <summary>The feature's name, also the key of its localized name.</summary>
        string Name { get; }

        /// <summary>Whether the model set by <see cref="SetDestinationType"/> supports the feature.</summary>
        bool IsSupportedByDestination { get; }

        /// <summary>Whether the last <see cref="ViewAndEdit"/> changed the settings.</summary>
        bool isDataChanged { get; }

        /// <summary>Whether the last <see cref="SetSourceFile"/> read the file into the service.</summary>
        bool IsServiceInitialized { get; }

        /// <summary>Sets the model (technical name) the feature is set up for.</summary>
        void SetDestinationType(string destinationType);

        /// <summary>Opens the feature's editor on its settings.</summary>
        void ViewAndEdit();

        /// <summary>Gives the copier an empty service when it has none.</summary>
        void CreateEmptyServiceIfNotExist();

        /// <summary>
        /// Reads a template file into the service; throws <see cref="SourceCommunicationException"/>
        /// when the file can't be read and <see cref="NoSuitableFilesException"/> when it holds no
        /// settings of the feature.
        /// </summary>
        void SetSourceFile(string fileName);
    }

    /// <summary>
    /// A feature copier over one settings service. Each feature derives its name, its model
    /// support, its editor and its empty service.
    /// </summary>
    public abstract class MultiSetCopier : IMultiSetCopier
    {
        private IMultiSetService multiSetService;
        private string destinationType;

        public abstract string Name { get; }

        public abstract bool IsSupportedByDestination { get; }

        public bool isDataChanged { get; protected set; }

        public bool IsServiceInitialized { get; private set; }

        public IMultiSetService MultiSetService
        {
            get { return multiSetService; }
        }

        public void SetMultiSetService(IMultiSetService service)
        {
            multiSetService = service;
        }

        public virtual void SetDestinationType(string destinationType)
        {
            this.destinationType = destinationType;
        }

        public abstract void ViewAndEdit();

        public void CreateEmptyServiceIfNotExist()
        {
            if (multiSetService == null)
            {
                multiSetService = CreateEmptyService();
            }
        }

        public void SetSourceFile(string fileName)
        {
            CreateEmptyServiceIfNotExist();
            var css = new CompositeSettingsService();
            var groups = new Dictionary<string, List<IMultiSetService>>();
            groups.Add(destinationType ?? string.Empty, new List<IMultiSetService> { multiSetService });
            css.SetDeviceGroupsAndCopiers(groups);
            css.SetDestinationType(destinationType ?? string.Empty);

            var progress = new UpdateProgressParams(new ServiceMessageSaver(), new ManualResetEvent(false), false);
            css.SetSourceFile(fileName, progress);
            var services = progress.Result as List<IMultiSetService>;
            IsServiceInitialized = services != null && services.Count > 0;
            if (IsServiceInitialized)
            {
                multiSetService = services[0];
            }

            var failure = progress.ProgresssSender.Result as System.Exception;
            if (failure is SourceCommunicationException || failure is NoSuitableFilesException)
            {
                throw failure;
            }
        }

        /// <summary>A new service of the feature holding no settings.</summary>
        protected abstract IMultiSetService CreateEmptyService();
    }

    /// <summary>
    /// Several features at once, for the device groups they are set up for: a multi-file (zip)
    /// template.
    /// </summary>
    public class MultiSetCompositeCopier : IMultiSetCopier
    {
        private Dictionary<string, List<IMultiSetCopier>> groupsCopiers = new Dictionary<string, List<IMultiSetCopier>>();
        private List<IMultiSetCopier> selectedCopiers = new List<IMultiSetCopier>();

        public string Name
        {
            get { return "MultiSetCompositeCopier"; }
        }

        /// <summary>Model name to the copiers set up for it.</summary>
        public Dictionary<string, List<IMultiSetCopier>> GroupsCopiers
        {
            get { return groupsCopiers; }
        }

        public List<IMultiSetCopier> SelectedCopiers
        {
            get { return selectedCopiers; }
        }

        /// <summary>True when there are features and the model supports each.</summary>
        public bool IsSupportedByDestination
        {
            get { return selectedCopiers.Count > 0 && selectedCopiers.TrueForAll(c => c.IsSupportedByDestination); }
        }

        public bool isDataChanged
        {
            get { return selectedCopiers.Exists(c => c.isDataChanged); }
        }

        public bool IsServiceInitialized
        {
            get { return selectedCopiers.Count > 0 && selectedCopiers.TrueForAll(c => c.IsServiceInitialized); }
        }

        /// <summary>
        /// Makes <paramref name="copiers"/> the one group of <paramref name="modelName"/>, each set
        /// up for that model with an empty service where it has none.
        /// </summary>
        public void SetEmptyGroupsAndCopiers(string modelName, List<IMultiSetCopier> copiers)
        {
            groupsCopiers = new Dictionary<string, List<IMultiSetCopier>>();
            groupsCopiers.Add(modelName ?? string.Empty, copiers);
            selectedCopiers = new List<IMultiSetCopier>(copiers);
            foreach (IMultiSetCopier copier in selectedCopiers)
            {
                copier.SetDestinationType(modelName);
                copier.CreateEmptyServiceIfNotExist();
            }
        }

        public void SetDestinationType(string destinationType)
        {
            foreach (IMultiSetCopier copier in selectedCopiers)
            {
                copier.SetDestinationType(destinationType);
            }
        }

        public void ViewAndEdit()
        {
            foreach (IMultiSetCopier copier in selectedCopiers)
            {
                copier.ViewAndEdit();
            }
        }

        public void CreateEmptyServiceIfNotExist()
        {
            foreach (IMultiSetCopier copier in selectedCopiers)
            {
                copier.CreateEmptyServiceIfNotExist();
            }
        }

        public void SetSourceFile(string fileName)
        {
            foreach (IMultiSetCopier copier in selectedCopiers)
            {
                copier.SetSourceFile(fileName);
            }
        }
    }
}

namespace Fenvevo.Device.Applications.CommonMultiSet.InterfacesImplementations
{
    /// <summary>
    /// A copier whose settings come from mapped columns (CSV import): the properties it does not
    /// show.
    /// </summary>
    public interface IMapper
    {
        List<string> InvisibleProperties { get; }
    }
}
