using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.DbManager.Abstract;
using OBROVIK.Main.Bootstrapper.Types;
using OBROVIK.Main.ProcessController;
using OBROVIK.Utility.AuditLogCore.Factory;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.LicensedFeatureSupport;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using VELRITIX.Analytics.DataCollector;
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Utility.Communication.Clients;
using VELRITIX.Utility.Communication.Clients.Abstract;

namespace OBROVIK.Main.Bootstrapper
{
    /// <summary>
    /// Starts a process of the program: reads the settings file, gives the database manager,
    /// finds the service modules (every <see cref="ServiceActivator"/>) and the service
    /// descriptors (every <see cref="ApplicationServiceDescriptor"/>), lets the modules of the
    /// process's features register their services, activates them once the container exists,
    /// starts the sub-processes and shuts everything down at the end.
    /// </summary>
    public class Bootstrapper
    {
        public const string MasterProcess = "proc_main";

        private readonly string _product;
        private readonly string _procId;
        private readonly IDatabaseManagerFactory _databaseManagerFactory;
        private readonly Configuration _configuration;
        private readonly ILogger<Bootstrapper> _logger;
        private readonly List<ServiceActivator> _activators = new List<ServiceActivator>();
        private readonly object _sync = new object();

        private IDatabaseManager _databaseManager;
        private string _announcedSelfHostUrl;
        private FeatureManager _featureManager;
        private ProcessController.ProcessController _processController;
        private IClusteredScheduler _scheduler;
        private Timer _databasePollingTimer;
        private int _databasePollingBusy;

        /// <summary>
        /// The services of this process, answered by the service registry routes.
        /// </summary>
        public static ServiceRegistry Registry { get; } = new ServiceRegistry();

        public Bootstrapper(string product, string procId, IDatabaseManagerFactory databaseManagerFactory)
        {
            _product = product;
            _procId = procId;
            _databaseManagerFactory = databaseManagerFactory ?? throw new ArgumentNullException(nameof(databaseManagerFactory));
            _configuration = new Configuration();
            _logger = Logger.Create<Bootstrapper>();
        }

        /// <summary>
        /// Whether the program was started by its native executable wrapper.
        /// </summary>
        public bool StartedViaNativeWrapper { get; set; }

        /// <summary>
        /// The address of the service registry the process uses.
        /// </summary>
        public string RegistryHostUrl { get; private set; }

        /// <summary>
        /// The address of this process.
        /// </summary>
        public string SelfHostUrl { get; private set; }

        public Configuration GetConfiguration()
        {
            return _configuration;
        }

        public FeatureSet GetFeatureSet()
        {
            return _configuration.GetFeatureSet();
        }

        public Brand GetBranding()
        {
            return _configuration.GetBranding();
        }

        /// <summary>
        /// The settings of the process when the settings file defines it with a port, else null.
        /// </summary>
        public ProcessSettings CheckConfiguration(string procId)
        {
            var process = _configuration.GetProcess(procId);

            if (process == null)
            {
                _logger.LogError($"CheckConfiguration(): the process {procId} is not defined in {_configuration.FilePath}");
                return null;
            }

            if (process.Port <= 0 && process.PortHttps <= 0)
            {
                _logger.LogError($"CheckConfiguration(): the process {procId} has no port");
                return null;
            }

            return process;
        }

        public void SetRegistryHostURL(string registryHostUrl)
        {
            RegistryHostUrl = registryHostUrl;
        }

        /// <summary>
        /// Sets the address of this process. When the process listens on one host only, its
        /// services are reached at that host, whatever address the URL names.
        /// </summary>
        public void SetSelfHostURL(string selfHostUrl)
        {
            _announcedSelfHostUrl = selfHostUrl;
            SelfHostUrl = ToListenedHost(selfHostUrl);
            Registry.SelfHostUrl = SelfHostUrl;
        }

        /// <summary>
        /// Whether this process is the service registry: no other registry was named, or the one
        /// named is this process's own address.
        /// </summary>
        public bool IsRegistryHost =>
            string.IsNullOrWhiteSpace(RegistryHostUrl)
            || string.Equals(RegistryHostUrl.TrimEnd('/'), _announcedSelfHostUrl?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase)
            || string.Equals(RegistryHostUrl.TrimEnd('/'), SelfHostUrl?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The registry address handed to the sub-processes.
        /// </summary>
        private string GetRegistryHostUrlForSubProcesses()
        {
            return IsRegistryHost ? SelfHostUrl : RegistryHostUrl;
        }

        private string ToListenedHost(string url)
        {
            var host = _configuration.GetHost(_procId);

            if (string.IsNullOrWhiteSpace(host) || host == "*" || host == "+" || host == "0.0.0.0" || host == "[::]"
                || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return url;
            }

            return new UriBuilder(uri) { Host = host }.Uri.ToString().TrimEnd('/');
        }

        /// <summary>
        /// Stores the database settings; the next database manager uses them.
        /// </summary>
        public void UpdateDatabaseConfig(DatabaseSettings databaseSettings)
        {
            _configuration.UpdateDatabaseConfig(databaseSettings);

            lock (_sync)
            {
                _databaseManager = null;
            }
        }

        /// <summary>
        /// The database manager of the configured database, or null when none can be made for it.
        /// </summary>
        public IDatabaseManager GetDatabaseManager()
        {
            lock (_sync)
            {
                if (_databaseManager != null)
                {
                    return _databaseManager;
                }

                var settings = _configuration.GetDatabaseConfig();

                // The internal database is a Firebird one and an external one an MS SQL server.
                switch (settings.DatabaseType)
                {
                    case DatabaseType.Internal:
                        settings.DatabaseType = DatabaseType.Firebird;
                        break;
                    case DatabaseType.External:
                        settings.DatabaseType = DatabaseType.MsSQLDB;
                        break;
                }

                try
                {
                    _databaseManager = _databaseManagerFactory.CreateManager(settings);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"GetDatabaseManager(): {ex.Message}");
                    _databaseManager = null;
                }

                return _databaseManager;
            }
        }

        public string GetConnectionString()
        {
            return GetDatabaseManager()?.GetConnectionString();
        }

        /// <summary>
        /// Registers the services of the platform and lets the service modules of the process's
        /// features register theirs; returns the assemblies of those modules other than the
        /// program's own, whose controllers are to be served as well.
        /// </summary>
        public IEnumerable<Assembly> InitProcessAndLoadModules(IServiceCollection services, string procId)
        {
            var process = _configuration.GetProcess(procId);
            _featureManager = new FeatureManager(_product, GetFeatureSet(), GetBranding(), _configuration.GetCapabilities().Parse());
            _processController = new ProcessController.ProcessController(
                id => id == MasterProcess ? null : GetRegistryHostUrlForSubProcesses(),
                Logger.Create<ProcessController.ProcessController>());

            RegisterPlatformServices(services);

            var types = GetProgramTypes();

            foreach (var descriptorType in types.Where(t => IsCreatable(t, typeof(ApplicationServiceDescriptor))))
            {
                try
                {
                    Registry.Register((ApplicationServiceDescriptor)Activator.CreateInstance(descriptorType));
                }
                catch (Exception ex)
                {
                    _logger.LogError($"InitProcessAndLoadModules(): service descriptor {descriptorType.FullName} failed: {ex}");
                }
            }

            // The program's API gate (149) serves the web pages at its root, which the notification
            // mails (105) link to.
            Registry.Register(new ServiceRegistration(string.Empty, OBROVIK.Utility.DomainModel.Service.ServiceName.WebApi,
                Array.Empty<OBROVIK.Utility.DomainModel.Service.OperationType>(), Array.Empty<OBROVIK.Utility.DomainModel.Event.ApplicationEventType>()));

            var features = process?.Features ?? new List<string>();
            var assemblies = new List<Assembly>();

            foreach (var activatorType in types.Where(t => IsCreatable(t, typeof(ServiceActivator))))
            {
                try
                {
                    var activator = (ServiceActivator)Activator.CreateInstance(activatorType);

                    if (features.Count > 0 && !features.Contains(activator.ServiceFeature.ToString(), StringComparer.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    activator.Initialize(services);
                    _activators.Add(activator);

                    if (!assemblies.Contains(activatorType.Assembly))
                    {
                        assemblies.Add(activatorType.Assembly);
                    }

                    _logger.LogDebug($"InitProcessAndLoadModules(): {activatorType.FullName} initialized ({activator.ServiceFeature})");
                }
                catch (Exception ex)
                {
                    _logger.LogError($"InitProcessAndLoadModules(): service module {activatorType.FullName} failed: {ex}");
                }
            }

            // The program's own assembly is an application part already.
            var entryAssembly = Assembly.GetEntryAssembly();
            return assemblies.Where(a => a != entryAssembly).ToList();
        }

        /// <summary>
        /// Activates the initialized service modules and records the services they serve.
        /// </summary>
        public void ActivateServices(IDependencyInjection dependencyContainer)
        {
            foreach (var activator in _activators)
            {
                try
                {
                    activator.Activate(dependencyContainer);

                    foreach (var registration in activator.RegisteredServices)
                    {
                        Registry.Register(registration);
                        OBROVIK.Manager.Task.Service.OperationServiceLocator.Add(registration);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError($"ActivateServices(): {activator.GetType().FullName} failed: {ex}");
                }
            }
        }

        /// <summary>
        /// Creates the job scheduler of the process, so the jobs the modules scheduled run; the
        /// main process starts it, so the jobs stored before a restart run there (the tasks and
        /// discoveries among them keep their state in the main process).
        /// </summary>
        public void StartSchedulers(IDependencyInjection dependencyContainer)
        {
            try
            {
                _scheduler = dependencyContainer.Get<IClusteredScheduler>();
                if (_procId == MasterProcess)
                {
                    _scheduler?.Start();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"StartSchedulers(): {ex}");
            }
        }

        /// <summary>
        /// Called once the host has started; the main process starts the sub-processes that are
        /// set to start with it.
        /// </summary>
        public void OnStarted(bool databaseReady, string scheme, string ip, string masterPort, string replicaPort)
        {
            _logger.LogInformation($"OnStarted(): process {_procId}, database ready: {databaseReady}, {scheme}://{ip} master port {masterPort}, replica port {replicaPort}");

            if (_procId != MasterProcess || _processController == null)
            {
                return;
            }

            foreach (var process in _configuration.GetProcesses().Where(p => p.AutoStart && p.ProcessId != MasterProcess))
            {
                _processController.Execute(process.ProcessId);
            }
        }

        /// <summary>
        /// Checks the database connection regularly until it can be reached, then prepares the
        /// database; the process must be restarted to use it.
        /// </summary>
        public void StartDatabaseConnectionPolling()
        {
            var period = TimeSpan.FromSeconds(_configuration.GetDatabasePollingSeconds());

            lock (_sync)
            {
                _databasePollingTimer?.Dispose();
                _databasePollingTimer = new Timer(_ => PollDatabaseConnection(), null, period, period);
            }
        }

        public void Shutdown()
        {
            StopDatabaseConnectionPolling();

            foreach (var activator in Enumerable.Reverse(_activators))
            {
                try
                {
                    activator.Shutdown();
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Shutdown(): {activator.GetType().FullName} failed: {ex}");
                }
            }

            (_scheduler as IDisposable)?.Dispose();
            _processController?.StopAll();

            try
            {
                GetDatabaseManager()?.StopUsingDb();
            }
            catch (Exception ex)
            {
                _logger.LogError($"Shutdown(): {ex.Message}");
            }
        }

        private void PollDatabaseConnection()
        {
            if (Interlocked.Exchange(ref _databasePollingBusy, 1) == 1)
            {
                return;
            }

            try
            {
                var databaseManager = GetDatabaseManager();

                if (databaseManager == null || databaseManager.CheckConnection().Status != Status.Connected)
                {
                    return;
                }

                _logger.LogInformation("PollDatabaseConnection(): the database can be reached");
                databaseManager.PrepareDatabase();
                StopDatabaseConnectionPolling();

                var restarter = IoC.Instance()?.Get<IHostRestarter>();
                restarter?.Restart();
                _logger.LogInformation("PollDatabaseConnection(): the database is prepared; restart the process to use it");
            }
            catch (Exception ex)
            {
                _logger.LogError($"PollDatabaseConnection(): {ex.Message}");
            }
            finally
            {
                Interlocked.Exchange(ref _databasePollingBusy, 0);
            }
        }

        private void StopDatabaseConnectionPolling()
        {
            lock (_sync)
            {
                _databasePollingTimer?.Dispose();
                _databasePollingTimer = null;
            }
        }

        private void RegisterPlatformServices(IServiceCollection services)
        {
            var quartzSettings = _configuration.GetQuartzSettings();

            services.TryAddSingleton<IFeatureStateProvider>(_featureManager);
            services.TryAddSingleton(_featureManager);
            services.TryAddSingleton<IProcessController>(_processController);
            services.TryAddSingleton<IRegistryClient>(_ => IsRegistryHost
                ? new LocalRegistryClient(Registry)
                : new RegistryClient(RegistryHostUrl));
            services.TryAddSingleton<IRuleManagerClient, RuleManagerClient>();
            services.TryAddSingleton<IPollingManagerClient, PollingManagerClient>();
            services.TryAddSingleton<IResourceManager, StringResourceManager>();
            services.TryAddSingleton<ILocalizer>(_ => new Localizer());
            services.TryAddSingleton<IAuditLogManager, AuditLogManager>();
            services.TryAddSingleton<ISystemDataAccess, SystemDataAccess>();
            services.TryAddSingleton<ICommonDataAccess, CommonDataAccess>();
            services.TryAddSingleton<ILicenseFeatureDataAccess, LicenseFeatureDataAccess>();
            services.TryAddSingleton<ILicensedFeatureSupport, LicensedFeatureSupport>();
            services.TryAddSingleton<IDataCollector, DataCollector>();
            services.TryAddSingleton<VELRITIX.DataAccess.Data.Abstract.IMsteDataAccess, VELRITIX.DataAccess.Data.Mste.MsteDataAccess>();
            services.TryAddSingleton<VELRITIX.DataAccess.Data.Abstract.IMapViewDataAccess, VELRITIX.DataAccess.Data.MapView.MapViewDataAccess>();
            services.TryAddSingleton<IClusteredScheduler>(provider => new ClusteredScheduler(
                provider.GetService<ILogger<ClusteredScheduler>>(),
                _ => quartzSettings.Count == 0 ? null : WithDataSource(new System.Collections.Specialized.NameValueCollection(quartzSettings))));
        }

        /// <summary>
        /// The job store's data source, where the settings name one without a connection string,
        /// is the program's database.
        /// </summary>
        private System.Collections.Specialized.NameValueCollection WithDataSource(System.Collections.Specialized.NameValueCollection properties)
        {
            var key = $"quartz.dataSource.{properties["quartz.jobStore.dataSource"]}.connectionString";
            if (properties["quartz.jobStore.dataSource"] != null && properties[key] == null)
            {
                properties[key] = GetConnectionString();
            }

            return properties;
        }

        private static List<Type> GetProgramTypes()
        {
            var types = new List<Type>();

            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                try
                {
                    types.AddRange(assembly.GetTypes());
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types.AddRange(ex.Types.Where(t => t != null));
                }
            }

            return types;
        }

        private static bool IsCreatable(Type type, Type baseType)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                && baseType.IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null;
        }
    }
}
