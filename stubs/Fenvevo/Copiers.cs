// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here. The
// feature copiers (address book, user list, document box) are add-ins of the host, found under
// "/Fenvevo/DeviceMultiSet/Copiers/ForMste"; here they are plain copiers over the services of
// DeviceMultiSetServices.cs, each with a grid editor of its settings.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet.InterfacesImplementations;
using Fenvevo.Device.Services.DeviceMultiSetService.Services;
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

        /// <summary>A copier starts with an empty service.</summary>
        protected MultiSetCopier()
        {
            multiSetService = CreateEmptyService();
        }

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

    /// <summary>
    /// A copier of this stand-in over a template service. The one model of the model table
    /// supports each feature, so each copier is supported by any destination. Its editor shows a
    /// copy of the settings and keeps it on OK.
    /// </summary>
    public abstract class TemplateCopier<TService> : MultiSetCopier where TService : TemplateService, new()
    {
        public override bool IsSupportedByDestination
        {
            get { return true; }
        }

        public override void ViewAndEdit()
        {
            var service = (TemplateService)MultiSetService;
            object settings = service.CopySettings();
            using (var editor = new SettingsEditor(LocalizeManager.GetLocalized(Name), settings))
            {
                isDataChanged = false;
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    string before = service.ToText();
                    service.Settings = settings;
                    isDataChanged = service.ToText() != before;
                }
            }
        }

        protected override IMultiSetService CreateEmptyService()
        {
            return new TService();
        }
    }

    public class AddressBookCopier : TemplateCopier<AddressBookService>, IMapper
    {
        public override string Name
        {
            get { return "AddressBook"; }
        }

        public List<string> InvisibleProperties { get; } = new List<string>();
    }

    public class UserListCopier : TemplateCopier<UserListService>
    {
        public override string Name
        {
            get { return "UserList"; }
        }
    }

    public class DocumentBoxCopier : TemplateCopier<DocumentBoxService>
    {
        public override string Name
        {
            get { return "Device Document Box"; }
        }
    }

    /// <summary>
    /// The copiers' editor: a page with a grid for each list of the settings, edited in place.
    /// </summary>
    public class SettingsEditor : Form
    {
        public SettingsEditor(string title, object settings)
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var grids = new List<DataGridView>();
            foreach (System.Reflection.PropertyInfo property in settings.GetType().GetProperties())
            {
                var list = property.GetValue(settings, null) as IList;
                if (list != null)
                {
                    var grid = new DataGridView { Dock = DockStyle.Fill, DataSource = new BindingSource { DataSource = list } };
                    grids.Add(grid);
                    var page = new TabPage(property.Name);
                    page.Controls.Add(grid);
                    tabs.TabPages.Add(page);
                }
            }

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(tabs);
            Controls.Add(buttons);
            CancelButton = cancel;
            Text = title;
            ClientSize = new Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            // A cell still being edited is kept when the editor closes.
            FormClosing += (s, e) =>
            {
                foreach (DataGridView grid in grids)
                {
                    grid.EndEdit();
                    ((BindingSource)grid.DataSource).EndEdit();
                }
            };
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
