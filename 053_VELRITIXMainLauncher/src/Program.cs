/*
 * Starts one named process of a multi-process web application and keeps it running until the web
 * host stops. Main parses the command line and sets up logging and the console. It then uses the
 * Bootstrapper to read configuration, restores a pending backup, migrates or prepares the
 * database, and works out the scheme, certificate and URLs. Next it builds an HTTP.sys or Kestrel
 * web host whose modules come from the Bootstrapper, publishes the container through IoC, and runs
 * the host. When the host stops, Main can relaunch the master process or exit with a code that
 * reports a requested restart. The static logger and the local flags databaseReady, scheme and
 * certificate are shared by the helpers, the options delegate and the lifetime handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Main.Launcher.BackgroundTasks;
using VELRITIX.Utility.DomainModel.DeviceSettings.Binders;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Main.Bootstrapper.Types;
using OBROVIK.Main.ProcessController;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Binding.FormNameBinding;
using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Manager;
using OBROVIK.Worker.Manager.Abstract;
using Serilog;
using OBROVIK.DataAccess.DbManager.Abstract;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Http;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.DataAccess.DbManager;
using OBROVIK.Utility.DomainModel.BackupRestore;
using System.IO.Compression;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Status = OBROVIK.Utility.DomainModel.Connection.Status;

namespace VELRITIX.Main.Launcher
{
    public class Program
    {
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;
        /// <summary>
        /// Null until Main assigns it; ConsoleLogInfo, ConsoleLogError and every helper log through
        /// it, so none of them may run before that assignment.
        /// </summary>
        private static ILogger<Program> logger = null;
        /// <summary>
        /// Read once when the type is first used; printed on the console and used as the fallback
        /// when the file version attribute cannot be read.
        /// </summary>
        private static string obrovikVersion = System.Reflection.Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        /// <summary>
        /// Process IDs compared against the one from the command line: only the master runs
        /// restores, prepares the database, polls for it and prunes old trusted certificates.
        /// </summary>
        public const string MASTER_PROCESS = "proc_main";
        public const string REPLICA_PROCESS = "proc_replica";
        /// <summary>
        /// Registry key name handed to the security service and to AppSettings so that every
        /// process records trusted certificate thumbprints in the same place.
        /// </summary>
        public const string TrustedCertificatesThumbprintsRegistryKey = "VELRITIX Trusted Certificates";

        /// <summary>
        /// The order of steps matters: logging before console output, restore before migration and
        /// database checks, database readiness before the security configuration it is stored in,
        /// the certificate before port bindings and URLs, and the container before workers,
        /// services and schedulers.
        /// </summary>
        public static void Main(string[] commandLine)
        {
            // Runs before anything else because it may restart the Windows HTTP service, which
            // must be done before this process registers its own HTTP.sys URLs.
            DisableServerHeader();

            AppDomain.CurrentDomain.UnhandledException += Application_UnhandledException;

            var args = new ObrovikStartupArgs(commandLine);
            string procId = args.ProcessId;

            // Must come before the first ConsoleLogInfo call below, which writes through this
            // logger.
            logger = Logger.Create<Program>();

            if (args.IsStartedViaNativeWarpper)
            {
                var defaultForegroundColor = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Yellow;
                ConsoleLogInfo($"Starting OBROVIK via native executable wrapper. PID: [{Process.GetCurrentProcess().Id}]");
                ConsoleLogInfo($"Current working directory: [{Directory.GetCurrentDirectory()}]");
                // If the current directory has no lib subfolder, the process is taken to have been
                // started one level too deep. For example, a current directory of root/bin without
                // root/bin/lib becomes root/bin/.., and relative paths such as the web root and
                // logs then resolve from root.
                if (!Directory.EnumerateDirectories(Directory.GetCurrentDirectory()).ToList().Contains(Path.Combine(Directory.GetCurrentDirectory(), "lib")))
                {
                    var newWorkingDirectory = Path.Combine(Directory.GetCurrentDirectory(), "..");
                    Directory.SetCurrentDirectory(newWorkingDirectory);
                    ConsoleLogInfo($"Adjusting the directory to: [{Directory.GetCurrentDirectory()}]");
                }
                Console.ForegroundColor = defaultForegroundColor;
            }

            // The log goes to logs/ of the folder the program runs in, where the other processes
            // it starts log too and the log download reads.
            LogConfigurator.Configure(procId);

            string obrovikAssemblyVersion = "";

            try
            {
                // The file version is preferred for the banner; if the attribute is missing the
                // null access throws and the informational version is used.
                obrovikAssemblyVersion = System.Reflection.Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyFileVersionAttribute>().Version;
            }
            catch (Exception)
            {
                obrovikAssemblyVersion = obrovikVersion;
            }

            logger.LogInformation(Environment.NewLine +
                "#######################################################################" + Environment.NewLine +
                "#######                                                         #######" + Environment.NewLine +
                "#######               JALROVIK Net Device Manager                #######" + Environment.NewLine +
                "#######                                                         #######" + Environment.NewLine +
                "#######################################################################" + Environment.NewLine +
                ("OBROVIK " + obrovikAssemblyVersion) + Environment.NewLine +
                ("Process " + procId) + Environment.NewLine +
                ("Current directory: " + Directory.GetCurrentDirectory()));

            logger.LogInformation($"Process ID: {procId}");

            // The same factory instance is later registered in the container, so the FeatureSet
            // assigned to it below is also seen by code that resolves it from there.
            var databaseManagerFactory = new VelritixDatabaseManagerFactory();
            var bootstrapper = new Bootstrapper("OBROVIK", procId, databaseManagerFactory);
            var configuration = bootstrapper.GetConfiguration();
            var description = configuration.GetDescription(procId);

            var featureSet = bootstrapper.GetFeatureSet();
            databaseManagerFactory.FeatureSet = featureSet;
            Console.WriteLine();
            Console.WriteLine();
            Console.ForegroundColor = ConsoleColor.Cyan;
            ConsoleLogInfo("-----------------------------------------------------------------------");
            ConsoleLogInfo($"Starting {description} process...");
            ConsoleLogInfo("-----------------------------------------------------------------------");
            Console.ForegroundColor = ConsoleColor.Gray;
            ConsoleLogInfo($"OBROVIK {obrovikVersion} {featureSet}");
            bootstrapper.StartedViaNativeWrapper = args.IsStartedViaNativeWarpper;
            // A null result means the process ID is not in the configuration; startup ends after
            // the message.
            var startupHostProcess = bootstrapper.CheckConfiguration(procId);
            
            if (startupHostProcess is null)
            {
                Console.WriteLine();
                Console.WriteLine();
                Console.ForegroundColor = ConsoleColor.Red;
                ConsoleLogError($"Starting FAILED - Invalid process ID: {procId}");
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.WriteLine("Press any key to close application...");

                // Waits for a key only when run interactively, so a service start never blocks on
                // console input.
                if (!args.IsStartedByService)
                {
                    Console.ReadKey();
                }

                return;
            }

            var registryHostUrl = args.RegistryHostUrl;

            if (!string.IsNullOrWhiteSpace(args.RegistryHostUrl))
            {
                // Only text that cannot be parsed as a relative or absolute URI is rejected; a
                // valid value replaces the registry address the Bootstrapper would otherwise use.
                if (!Uri.TryCreate(registryHostUrl, UriKind.RelativeOrAbsolute, out _))
                {
                    Console.WriteLine();
                    Console.WriteLine();
                    Console.ForegroundColor = ConsoleColor.Red;
                    ConsoleLogError($"Invalid service registry address: [{registryHostUrl}]");
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine("Press any key to close application...");

                    if (!args.IsStartedByService)
                    {
                        Console.ReadKey();
                    }

                    return;
                }

                bootstrapper.SetRegistryHostURL(registryHostUrl);
            }

            bool databaseReady;
            DatabaseSettings dbConfig = configuration.GetDatabaseConfig();

            // The NetAgent feature set always runs on the internal database; a different stored
            // type is overwritten and saved through the Bootstrapper.
            if (featureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.NetAgent && dbConfig.DatabaseType != DatabaseType.Internal)
            {
                dbConfig.DatabaseType = DatabaseType.Internal;
                bootstrapper.UpdateDatabaseConfig(dbConfig);
            }

            RestoreJobSettings restoreJobSettings;
            // Only the master looks for a pending restore, and it restores before migration and
            // the database checks so that those steps act on the restored data.
            if (args.ProcessId.Equals(MASTER_PROCESS) && IsRestoreDatabaseRequired(out restoreJobSettings))
            {
                RunRestore(restoreJobSettings, dbConfig.DatabaseType, bootstrapper.GetConnectionString());
            }

            // Only the internal database is checked for an on-disk format that needs migrating.
            if (dbConfig.DatabaseType == DatabaseType.Internal)
            {
                try
                {
                    CheckMigrateDatabaseRequired(bootstrapper);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Migrating Firebird Database: Error: {0}, \nPress any key to close application...", ex.Message);

                    // When started by a service the failure is only printed and startup carries on
                    // to the database check; interactively the process waits for a key and ends.
                    if (!args.IsStartedByService)
                    {
                        Console.ReadKey();
                        return;
                    }
                }
            }

            // databaseReady is true only when a connection was made (and, for a non-master
            // process, the database exists); isFatal ends startup, while a non-fatal false carries
            // on without a database.
            databaseReady = CheckUpdateDatabase(bootstrapper, procId, dbConfig, out bool isFatal);

            if (isFatal)
            {
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.WriteLine("Press any key to close application...");

                if (!args.IsStartedByService)
                {
                    Console.ReadKey();
                }

                return;
            }

            // Created whether or not the database is ready, because certificate generation, trust
            // and port binding below are needed in both cases.
            var securityService = SystemSecurityService.Create(dbConfig, bootstrapper.GetConnectionString());
            var scheme = "http";
            X509Certificate2 certificate = null;
            var isCreatedNewLocalCertificate = false;

            if (databaseReady)
            {
                logger.LogInformation("Database is Ready");

                try
                {
                    var securityInitConfig = securityService.GetInitialSecurityConfiguration();
                    var featureManager = new OBROVIK.Utility.FeatureSupport.FeatureManager("OBROVIK", featureSet, bootstrapper.GetBranding(), configuration.GetCapabilities().Parse());

                    // With no stored security configuration, or with HTTPS disabled while the
                    // capability to manage HTTP is disabled, the process is still switched to
                    // HTTPS: a new local certificate is generated, trusted and saved as
                    // LocalOnlyHttps.
                    if (securityInitConfig is null ||
                        (securityInitConfig.Https == HttpsMode.Disable && featureManager.GetCapabilityState(OBROVIK.Utility.FeatureSupport.Capability.CapabilityHttpManage) == OBROVIK.Utility.FeatureSupport.CapabilityState.Disabled))
                    {
                        scheme = "https";

                        var localCertBytes = securityService.GenerateCertificateAsync(null).Result;
                        // MachineKeySet with PersistKeySet keeps the private key in the machine
                        // store, where it must stay for the HTTPS port binding made later by
                        // thumbprint.
                        certificate = new X509Certificate2(localCertBytes, (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                        securityService.AddToTrusted(certificate, TrustedCertificatesThumbprintsRegistryKey);

                        logger.LogInformation($"Saving Startup Configuration...");

                        securityService.SetStartUpConfiguration(new SecurityConfigurationSaved
                        {
                            Https = HttpsMode.LocalOnlyHttps,
                            SslProtocol = SslProtocol.Tls11,
                            LocalPfxCertificateBase64 = ToBase64(localCertBytes)
                        });
                    }
                    else
                    {
                        // When HTTPS is disabled but the capability is enabled, nothing happens
                        // here: scheme stays http and certificate stays null until the fallback
                        // certificate is generated further down.
                        if (securityInitConfig.Https != HttpsMode.Disable)
                        {
                            logger.LogInformation($"SecurityConfiguration: HttpsMode: {securityInitConfig.Https}");
                            bool isNewConfigurationNeeded = false;

                            // An unset protocol is replaced by Tls11 and marked for saving, so the
                            // stored configuration always carries a concrete minimum protocol.
                            if (securityInitConfig.SslProtocol == SslProtocol.Unknown)
                            {
                                securityInitConfig.SslProtocol = SslProtocol.Tls11;
                                isNewConfigurationNeeded = true;
                            }

                            try
                            {
                                byte[] pfxCert = null;
                                string certPass = null;

                                // LocalOnlyHttps uses the locally generated certificate and its
                                // password; any other enabled mode uses the certificate supplied
                                // by the user.
                                if (securityInitConfig.Https == HttpsMode.LocalOnlyHttps)
                                {
                                    pfxCert = securityInitConfig.LocalPfxCertificate;
                                    certPass = securityInitConfig.LocalCertificatePassword;
                                }
                                else
                                {
                                    pfxCert = securityInitConfig.PfxCertificate;
                                    certPass = securityInitConfig.CertificatePassword;
                                }

                                certificate = new X509Certificate2(pfxCert, certPass, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                                scheme = "https";

                                // Only an expired local certificate is replaced automatically; a
                                // user-supplied certificate is used as loaded. The flag set here
                                // later triggers the audit event.
                                if (securityInitConfig.Https == HttpsMode.LocalOnlyHttps && DateTime.Now >= certificate.NotAfter)
                                {
                                    logger.LogInformation($"Local certificate is expired");

                                    isNewConfigurationNeeded = true;
                                    var localCertBytes = securityService.GenerateCertificateAsync(null).Result;
                                    certificate = new X509Certificate2(localCertBytes, (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                                    securityService.AddToTrusted(certificate, TrustedCertificatesThumbprintsRegistryKey);
                                    isCreatedNewLocalCertificate = true;
                                    logger.LogInformation($"The new local certificate was created");
                                }
                            }
                            catch
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                ConsoleLogError($"Error loading SSL certificate, the local certificate will be created");
                                ConsoleLogError($"Please, check your security settings after startup");
                                Console.ForegroundColor = ConsoleColor.Gray;

                                securityInitConfig.Https = HttpsMode.LocalOnlyHttps;
                                securityInitConfig.PfxCertificate = null;
                                securityInitConfig.CertificatePassword = null;
                                securityInitConfig.LocalPfxCertificate = securityService.GenerateCertificateAsync(null).Result;
                                isNewConfigurationNeeded = true;
                                certificate = new X509Certificate2(securityInitConfig.LocalPfxCertificate, (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                                scheme = "https";
                            }

                            // Saves only when something changed: an unset protocol, an expired
                            // local certificate or a fallback. The conversions return null for
                            // certificates that are not set.
                            if (isNewConfigurationNeeded)
                            {
                                var securityConfigurationSaved = new SecurityConfigurationSaved
                                {
                                    Https = securityInitConfig.Https,
                                    SslProtocol = securityInitConfig.SslProtocol,
                                    LocalPfxCertificateBase64 = ToBase64(securityInitConfig.LocalPfxCertificate),
                                    LocalCertificatePassword = securityInitConfig.LocalCertificatePassword,
                                    PfxCertificateBase64 = ToBase64(securityInitConfig.PfxCertificate),
                                    CertificatePassword = securityInitConfig.CertificatePassword
                                };

                                securityService.SetStartUpConfiguration(securityConfigurationSaved);
                                logger.LogInformation($"New startup configuration was saved");
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    logger.LogError("Error occurred during the initialization of Security Configuration: " + ex.ToString());

                    if (databaseReady)
                    {
                        logger.LogInformation("Double-check the database status...");
                        databaseReady = IsDatabaseReady(bootstrapper, procId, dbConfig);
                        logger.LogInformation($"Database Ready status: {databaseReady}");
                    }

                    scheme = "https";
                }
            }
            else
            {
                // Without a ready database the stored settings cannot be read, so the process
                // defaults to HTTPS with the generated certificate.
                scheme = "https";
            }

            // Every branch reaches this point with a certificate, so the HTTPS bindings below
            // always have one, even when scheme is http.
            if (certificate == null)
            {
                byte[] localCertBytes = securityService.GenerateCertificateAsync(null).Result;
                certificate = new X509Certificate2(localCertBytes, (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
            }

            securityService.AddToTrusted(certificate, TrustedCertificatesThumbprintsRegistryKey);
            // Binds the same certificate to the HTTPS ports of both the replica and the master,
            // whichever process is starting.
            securityService.SetHttpsPorts(certificate.Thumbprint, new int[] { configuration.GetPortHttps(REPLICA_PROCESS), configuration.GetPortHttps(MASTER_PROCESS) });

            if (procId == MASTER_PROCESS)
            {
                // Only the master prunes earlier trusted certificates, keeping the thumbprint just
                // trusted.
                securityService.DeleteFromTrustedPreviousCertificates(TrustedCertificatesThumbprintsRegistryKey, certificate?.Thumbprint);
            }

            var isHttps = scheme == "https";
            var port = configuration.GetPort(procId);
            var portHttps = configuration.GetPortHttps(procId);
            var host = configuration.GetHost(procId);

            if (string.IsNullOrWhiteSpace(host))
            {
                host = "*";
            }

            // For example, with scheme https, port 8080 and HTTPS port 8443, mainPort is 8443;
            // with scheme http it is 8080.
            var mainPort = isHttps ? portHttps : port;
            // Resolved before the URLs are built and also captured by the options delegate and the
            // started handler; it throws when the machine has no IPv4 address.
            var ip = GetLocalIPAddress();

            // With no registry address on the command line, this process acts as its own registry:
            // NetAgent and NetDiscover use localhost, while other feature sets use the first IPv4
            // address so that other machines can reach it.
            if (string.IsNullOrWhiteSpace(registryHostUrl))
            {
                if (featureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.NetAgent ||
                    featureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.NetDiscover)
                {
                    registryHostUrl = $"{scheme}://localhost:{mainPort}";
                }
                else
                {
                    registryHostUrl = $"{scheme}://{ip}:{mainPort}";
                }
            }

            bootstrapper.SetRegistryHostURL(registryHostUrl);

            if (featureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.NetAgent || featureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.NetDiscover)
            {
                bootstrapper.SetSelfHostURL($"{scheme}://localhost:{mainPort}");
            }
            else
            {
                bootstrapper.SetSelfHostURL($"{scheme}://{ip}:{mainPort}");
            }

            var contentRoot = Directory.GetCurrentDirectory();
            var webRoot = Path.Combine(contentRoot, configuration.GetWwwRoot(procId));

            string urls;

            // With a registry address given on the command line the process listens on both its
            // HTTPS and HTTP ports; otherwise it listens only on the port matching the chosen
            // scheme.
            if (certificate != null)
            {
                if (!string.IsNullOrWhiteSpace(args.RegistryHostUrl))
                {
                    urls = $"https://{host}:{portHttps};http://{host}:{port}";
                }
                else
                {
                    urls = $"{scheme}://{host}:{mainPort}";
                }
            }
            else
            {
                urls = $"{scheme}://{host}:{mainPort}";
            }

            // Built from the plain port whatever the scheme, and only written to the log.
            string localUrl = $"{scheme}://localhost:{port}";

            logger.LogInformation($"OBROVIK process: [{procId}]    pid: [{Process.GetCurrentProcess().Id}]    url: [{urls}]");
            logger.LogInformation("Localhost: " + localUrl);
            logger.LogInformation("Service registry: " + registryHostUrl);

            try
            {
                // Reads the minimum protocol from the saved configuration, so a value saved
                // earlier during startup is already applied; a failure is logged and ends startup.
                ApplyMinSslProtocol(securityService.GetConfiguration().SslProtocol);
            }
            catch (System.Exception ex)
            {
                logger.LogError("Error apply min ssl protocol: " + ex.ToString());
                throw;
            }

            IServiceCollection serviceCollection = null;
            // Shared with the container as IHostRestarter; its RestartRequested flag is read after
            // Run returns to decide whether to relaunch or exit with a restart code.
            var restarter = new HostRestarter();

            IWebHostBuilder webHostBuilder = new WebHostBuilder();

            // HTTP.sys exists on Windows only; elsewhere Kestrel takes its place with the same
            // limits and certificate.
            if (OperatingSystem.IsWindows())
            {
                webHostBuilder.UseHttpSys(options =>
                {
                    // Allowing anonymous access together with NTLM and Negotiate lets
                    // unauthenticated requests in while still offering Windows authentication,
                    // unless the configuration turns that off.
                    options.AllowSynchronousIO = true;

                    options.Authentication.AllowAnonymous = true;

                    if (!configuration.DisableWindowsAuthentication)
                    {
                        options.Authentication.Schemes = Microsoft.AspNetCore.Server.HttpSys.AuthenticationSchemes.NTLM | Microsoft.AspNetCore.Server.HttpSys.AuthenticationSchemes.Negotiate;
                    }

                    // Null removes the server's limits on connection count and request body size,
                    // so large uploads are not cut off.
                    options.MaxConnections = null;
                    options.MaxRequestBodySize = null;
                });
            }
            else
            {
                webHostBuilder.UseKestrel(options =>
                {
                    options.AllowSynchronousIO = true;
                    options.AddServerHeader = false;
                    options.Limits.MaxConcurrentConnections = null;
                    options.Limits.MaxRequestBodySize = null;
                    // Kestrel gets the certificate directly; on the HTTP.sys branch no certificate
                    // is set, and HTTPS relies on the port bindings made earlier through the
                    // security service.
                    options.ConfigureHttpsDefaults(https => https.ServerCertificate = certificate);
                });
            }

            IWebHost host_1 = webHostBuilder
                .UseContentRoot(contentRoot)
                .UseWebRoot(webRoot)
                .UseUrls(urls)
                .UseIISIntegration()
                .UseStartup<Startup>()
                .ConfigureServices(services =>
                {
                    var mvcBuilder = services
                                        .AddMvc(config =>
                                        {
                                            // Inserted at the front so that these binders are
                                            // tried before the built-in ones, in this order.
                                            config.ModelBinderProviders.Insert(0, new FormNameModelBinderProvider());
                                            config.ModelBinderProviders.Insert(1, new DeviceSettingsConfigurationInfoProvider());
                                        })
#pragma warning disable CS0618
                                        .AddNewtonsoftJson();
#pragma warning restore CS0618

                    // Loads the modules for this process ID and registers their services. Each
                    // returned assembly is added as an MVC application part so that its
                    // controllers are found.
                    foreach (var assembly in bootstrapper.InitProcessAndLoadModules(services, procId))
                    {
                        mvcBuilder.AddApplicationPart(assembly);
                    }
                    services.AddHostedService<PerformanceLogger>();
                    serviceCollection = services;
                    serviceCollection.AddSingleton<IHostRestarter>(restarter);
                    serviceCollection.AddSingleton<IDatabaseManagerFactory>(databaseManagerFactory);
                    // The options delegate runs when AppSettings options are first built, not
                    // here. It checks readiness again at that point and only then exposes a
                    // connection string, leaving it null while the database is unavailable.
                    serviceCollection.Configure<AppSettings>(appSettings =>
                    {
                        appSettings.ConnectionString = null;

                        if (databaseReady)
                        {
                            databaseReady = IsDatabaseReady(bootstrapper, procId, dbConfig);
                            if (databaseReady)
                            {
                                appSettings.ConnectionString = bootstrapper.GetConnectionString();
                            }
                        }

                        appSettings.DatabaseSettings = dbConfig;
                        appSettings.QuartzSettings = configuration.GetQuartzSettings();
                        appSettings.DORDALIXUrlPattern = configuration.GetDORDALIXUrlPattern();

                        // Only the replica is told the UI process URL and the ports, built from
                        // this machine's IPv4 address and the replica's own main port.
                        if (procId == REPLICA_PROCESS)
                        {
                            appSettings.UIProcessUrl = $"{scheme}://{ip}:{mainPort}";
                            appSettings.HttpPort = port.ToString();
                            appSettings.HttpsPort = portHttps.ToString();
                        }

                        appSettings.FeatureSet = featureSet;
                        appSettings.Branding = bootstrapper.GetBranding();
                        appSettings.TrustedCertificatesThumbprintsRegistryKey = TrustedCertificatesThumbprintsRegistryKey;
                        appSettings.DisableWindowsAuthentication = configuration.DisableWindowsAuthentication;
                        appSettings.LDACustomPort = configuration.GetLDACustomPort();
                        appSettings.AdLdap = configuration.GetAdLdapSettings();
                        appSettings.AdGroups = configuration.GetAdGroupsSettings();
                        // Time of the options build, in UTC.
                        appSettings.ObrovikStartTime = System.DateTime.UtcNow;
                        appSettings.DisableSmartDiscovery = bootstrapper.GetConfiguration().DisableSmartDiscovery;
                    });
                })
                .ConfigureLogging((logging) =>
                {
                    logging.AddSerilog();
                })
            .Build();

            // The global container wraps the built host's services, so the worker engine, service
            // activation and schedulers must follow Build, which is also when the module
            // registrations above have run.
            IoC.CreateIoC(InversionOfControl.Instance(host_1.Services));
            ServiceRequestWorkerManager.Instance.StartWorkerEngine(IoC.Instance().Get<ILogger<IWorkerManager>>());
            bootstrapper.ActivateServices(IoC.Instance());
            bootstrapper.StartSchedulers(IoC.Instance());

            // Set only when an expired local certificate was replaced, not when one is created for
            // a missing configuration or after a load failure.
            if (isCreatedNewLocalCertificate)
            {
                IAuditLogManager _auditLog = IoC.Instance().Get<IAuditLogManager>();
                _auditLog.WriteEvent("", AuditEventType.LocalCertificateCreation, AuditOutcome.Success);
                logger.LogDebug($"Audit log new self signed certificate was generated");
            }

            // Master and replica HTTP ports are handed to the Bootstrapper when the application
            // has started.
            var masterPort = configuration.GetPort(Program.MASTER_PROCESS).ToString();
            var replicaPort = configuration.GetPort(Program.REPLICA_PROCESS).ToString();

            // These static handlers must be set before Run below starts the host; they capture the
            // locals, so the started handler sees the current databaseReady and updates it again.
            Startup.ApplicationStartedHandler = () =>
            {
                logger.LogInformation($"Started {description} process id: {procId}, pid: {Process.GetCurrentProcess().Id}, urls: {urls}");
                var databaseManager = bootstrapper.GetDatabaseManager();

                if (databaseManager is null)
                {
                    logger.LogDebug("ApplicationStarted: Database Manager has not been in initialized");
                }
                else
                {
                    // The version is read only on a live connection; the connection string is
                    // logged in either case.
                    if (databaseManager.CheckConnection().Status == Status.Connected)
                    {
                        logger.LogDebug($"ApplicationStarted: Database Version is {databaseManager.GetDatabaseVersion()}");
                    }

                    databaseManager.LogConnectionString();
                }

                if (databaseReady)
                {
                    databaseReady = IsDatabaseReady(bootstrapper, procId, dbConfig);
                }

                bootstrapper.OnStarted(databaseReady, scheme, ip, masterPort, replicaPort);
            };

            // The Bootstrapper shuts down while the host is stopping, before the stopped handler
            // runs.
            Startup.ApplicationStoppingHandler = () =>
            {
                logger.LogInformation($"Stopping {description} process id: {procId}, pid: {Process.GetCurrentProcess().Id}, urls: {urls}");
                bootstrapper.Shutdown();
            };

            Startup.ApplicationStoppedHandler = () =>
            {
                logger.LogInformation($"Stopped {description} process id: {procId}, pid: {Process.GetCurrentProcess().Id}, urls: {urls}");
            };

            // Taken now: the host's services (IoC) are disposed when Run returns, before a restart.
            var processController = IoC.Instance().Get<IProcessController>();
            try
            {
                // A last readiness check just before the host runs. Only the master starts polling
                // for the database when it is not ready.
                if (databaseReady)
                {
                    databaseReady = IsDatabaseReady(bootstrapper, procId, dbConfig);
                }

                if (procId == MASTER_PROCESS && !databaseReady)
                {
                    bootstrapper.StartDatabaseConnectionPolling();
                }

                host_1.Run();
            }
            finally
            {
                // Runs even if Run throws. Interactive runs start a new master process themselves,
                // while a service-run process flushes the log and exits with code 5, leaving the
                // relaunch to whatever started it.
                if (restarter.RestartRequested && !args.IsStartedByService)
                {
                    logger.LogInformation("RestartRequested: Execute MASTER_PROCESS...");
                    processController.Execute(MASTER_PROCESS);
                }

                Console.ForegroundColor = ConsoleColor.Magenta;
                Console.WriteLine();
                ConsoleLogInfo("-----------------------------------------------------------------------");
                ConsoleLogInfo($"{description} process has been terminated");
                ConsoleLogInfo("-----------------------------------------------------------------------");
                // Flushed before the possible Environment.Exit below, which would otherwise drop
                // buffered log entries.
                Serilog.Log.CloseAndFlush();

                if (restarter.RestartRequested && args.IsStartedByService)
                {
                    Environment.Exit(5);
                }
            }
        }

        private static string Decrypt(string password)
        {
            if (password == null)
            {
                return null;
            }

            return encryptor.Decrypt(password);
        }

        /// <summary>
        /// Returns null for null input, so certificates that are not set stay unset in the saved
        /// configuration.
        /// </summary>
        private static string ToBase64(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            return Convert.ToBase64String(data);
        }

        private static byte[] FromBase64(string base64)
        {
            if (base64 == null)
            {
                return null;
            }

            return Convert.FromBase64String(base64);
        }

        /// <summary>
        /// Makes the given protocol and every later one on the list available to servers through
        /// SCHANNEL, and disables earlier ones, by writing Enabled and DisabledByDefault under each
        /// protocol's Server key.
        /// </summary>
        private static void ApplyMinSslProtocol(OBROVIK.Utility.DomainModel.SystemConfiguration.Enums.SslProtocol minProtocol)
        {
            // The SCHANNEL settings are Windows registry settings.
            if (!OperatingSystem.IsWindows())
            {
                return;
            }

            // Writes only when the value differs; an absent value reads as null, which never
            // equals the target, so missing values are always created.
            void setValueIfNotEqual(RegistryKey regKey, string name, int value)
            {
                int? currentValue = (int?)regKey.GetValue(name);

                if (currentValue != value)
                {
                    regKey.SetValue(name, value);
                }
            }

            using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default))
            {
                using (RegistryKey sslProtocols = hklm.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols", true))
                {
                    // The integers are compared with the numeric value of the SslProtocol enum, so
                    // their order sets which protocols count as at or above the minimum.
                    var protocols = new[]
                    {
                            (SslProtocol: 0, RegistryId: "TLS 1.0"),
                            (SslProtocol: 1, RegistryId: "TLS 1.1"),
                            (SslProtocol: 2, RegistryId: "TLS 1.2"),
                    };

                    int minEnabled = (int)minProtocol;

                    foreach (var protocol in protocols)
                    {
                        // CreateSubKey opens the Server key when it exists and creates it when it
                        // does not.
                        using (RegistryKey serverKey = sslProtocols.CreateSubKey($@"{protocol.RegistryId}\Server", true))
                        {
                            // The two values always differ. For example, with minEnabled 1, TLS
                            // 1.0 gets Enabled 0 and DisabledByDefault 1, while TLS 1.1 and TLS
                            // 1.2 get Enabled 1 and DisabledByDefault 0.
                            int Enabled = Convert.ToInt32(protocol.SslProtocol >= minEnabled);
                            int DisabledByDefault = Enabled ^ 1;

                            setValueIfNotEqual(serverKey, "Enabled", Enabled);
                            setValueIfNotEqual(serverKey, "DisabledByDefault", DisabledByDefault);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets DisableServerHeader under the HTTP service parameters to 2 when it has another
        /// value or is missing (a missing value reads as 0), then restarts the HTTP service so that
        /// the new setting is read.
        /// </summary>
        private static void DisableServerHeader()
        {
            // HTTP.sys and its registry settings are Windows only; Kestrel's header is turned off
            // where the host is built.
            if (!OperatingSystem.IsWindows())
            {
                return;
            }

            bool needRestartHttp = false;
            try
            {
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default))
                {
                    using (RegistryKey key = hklm.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\HTTP\Parameters", true))
                    {
                        if (((int?)key.GetValue("DisableServerHeader") ?? 0) != 2)
                        {
                            key.SetValue("DisableServerHeader", 0x2);

                            needRestartHttp = true;
                        }
                    }
                }
            }
            finally
            {
                // The restart happens only after the value was written in this call, and only when
                // the HTTP service is running; the call waits for the stop and start commands to
                // finish.
                if (needRestartHttp)
                {
                    ServiceController httpServiceController = new ServiceController("HTTP");

                    if (httpServiceController.Status == ServiceControllerStatus.Running)
                    {
                        using (Process p = new Process())
                        {
                            p.StartInfo = new ProcessStartInfo
                            {
                                WindowStyle = ProcessWindowStyle.Hidden,
                                UseShellExecute = false,
                                FileName = "cmd.exe",
                                Verb = "runas",
                                Arguments = "/C net stop \"HTTP\" /y && net start \"HTTP\""
                            };

                            p.Start();
                            p.WaitForExit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first IPv4 address that DNS gives for the host name, so the result follows
        /// the resolver's order; with only IPv6 addresses or none, it throws.
        /// </summary>
        private static string GetLocalIPAddress()
        {
            var host = Dns.GetHostAddressesAsync(Dns.GetHostName()).Result;

            foreach (var ip in host)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }

            throw new Exception("Local IP Address Not Found!");
        }

        /// <summary>
        /// Returns whether the database can be used and reports through isFatal whether startup
        /// must stop. Only the master logs the database type and prepares the database. Other
        /// processes need a connection and an existing database, otherwise they report false.
        /// Creation errors are non-fatal; statement, transaction, validity and other errors are
        /// fatal.
        /// </summary>
        private static bool CheckUpdateDatabase(Bootstrapper bootstrapper, string processId, DatabaseSettings dbConfig, out bool isFatal)
        {
            try
            {
                bool isConnected = false;
                var defaultConsoleForegroundcolor = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Green;

                if (processId == MASTER_PROCESS)
                {
                    Console.WriteLine();
                    switch (dbConfig.DatabaseType)
                    {
                        // An undefined type is only a warning: the result stays false and is not
                        // fatal, so the process starts without a database.
                        case DatabaseType.Undefined:
                            ConsoleLogInfo("Warning. Database type has not been selected");
                            break;

                        case DatabaseType.Internal:
                        case DatabaseType.External:

                            if (DatabaseType.Internal == dbConfig.DatabaseType)
                            {
                                ConsoleLogInfo("Database type: Internal");
                            }
                            else
                            {
                                ConsoleLogInfo("Database type: External");
                            }

                            var databaseManager = bootstrapper.GetDatabaseManager();

                            if (databaseManager is null)
                            {
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                ConsoleLogInfo("Database Manager has not been initialized");
                                break;
                            }

                            isConnected = databaseManager.CheckConnection().Status == Status.Connected;
                            var connection_status = isConnected ? "Connected" : "Not connected";
                            ConsoleLogInfo($"Database connection status: {connection_status}");

                            // Preparing happens only on a live connection; a failure while
                            // preparing surfaces through the exception handlers below.
                            if (isConnected)
                            {
                                databaseManager.PrepareDatabase();
                            }
                            break;

                        default:
                            Console.ForegroundColor = ConsoleColor.Red;
                            ConsoleLogError($"[ERROR] {processId} - Unknown database type: {dbConfig.DatabaseType}");
                            break;
                    }
                }
                else
                {
                    var databaseManager = bootstrapper.GetDatabaseManager();

                    if (databaseManager is null)
                    {
                        Console.ForegroundColor = ConsoleColor.Yellow;
                        ConsoleLogInfo("Database Manager has not been initialized");
                    }
                    else
                    {
                        isConnected = databaseManager.CheckConnection().Status == Status.Connected;

                        if (isConnected)
                        {
                            var isDatabaseExist = databaseManager.IsDatabaseExist;

                            // A reachable server without the database counts as not connected for
                            // non-master processes, which never create it.
                            if (!isDatabaseExist)
                            {
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                ConsoleLogInfo("Database existence: No database found");
                                isConnected = false;
                            }
                        }
                        else
                        {
                            Console.ForegroundColor = ConsoleColor.Yellow;
                            ConsoleLogInfo("Database connection status: Not connected");
                        }
                    }
                }

                // The console colour is restored on the normal path; each handler below restores
                // it on its own.
                Console.ForegroundColor = defaultConsoleForegroundcolor;
                isFatal = false;
                return isConnected;
            }
            catch (DbCreationException exc)
            {
                var defaultConsoleForegroundcolor = Console.ForegroundColor;
                Console.WriteLine();
                Console.ForegroundColor = ConsoleColor.Red;
                ConsoleLogError(exc.Message);
                ConsoleLogError("Inner Exception:" + exc.InnerException.Message);
                Console.ForegroundColor = defaultConsoleForegroundcolor;
                isFatal = false;
                return false;
            }
            catch (SqlStatementException exc)
            {
                var defaultConsoleForegroundcolor = Console.ForegroundColor;
                Console.WriteLine();
                Console.ForegroundColor = ConsoleColor.Red;
                ConsoleLogError("[FATAL] " + exc.Message);
                Console.ForegroundColor = ConsoleColor.Blue;
                ConsoleLogError(exc.SqlStatement);

                if (exc.InnerException != null)
                {
                    Console.WriteLine();
                    Console.ForegroundColor = ConsoleColor.DarkGreen;

                    ConsoleLogError("Inner Type: " + exc.InnerException.GetType().ToString());
                    ConsoleLogError("Inner Message: " + exc.InnerException.Message);
                    ConsoleLogError("Inner Source: " + exc.InnerException.Source);
                }
                Console.ForegroundColor = ConsoleColor.Yellow;
                ConsoleLogError("Script: " + exc.SourceFile);
                Console.ForegroundColor = defaultConsoleForegroundcolor;
                isFatal = true;
                return false;
            }
            catch (SqlTransactionException exc)
            {
                var defaultConsoleForegroundcolor = Console.ForegroundColor;
                Console.WriteLine();
                Console.ForegroundColor = ConsoleColor.Red;
                ConsoleLogError("[FATAL] " + exc.Message);

                if (exc.InnerException != null)
                {
                    Console.WriteLine();
                    Console.ForegroundColor = ConsoleColor.DarkGreen;

                    ConsoleLogError("Inner Type: " + exc.InnerException.GetType().ToString());
                    ConsoleLogError("Inner Message: " + exc.InnerException.Message);
                    ConsoleLogError("Inner Source: " + exc.InnerException.Source);
                }

                Console.ForegroundColor = ConsoleColor.Yellow;
                ConsoleLogError("Migration Script: " + exc.SourceFile);
                Console.ForegroundColor = defaultConsoleForegroundcolor;
                isFatal = true;
                return false;
            }
            catch (DbValidityException exc)
            {
                logger.ConsoleLogError("CheckUpdateDatabase", "[FATAL] " + exc.Message);
                isFatal = true;
                return false;
            }
            catch (Exception exc)
            {
                var defaultConsoleForegroundcolor = Console.ForegroundColor;
                Console.WriteLine();
                Console.ForegroundColor = ConsoleColor.Red;
                ConsoleLogError("[FATAL] Error occurred during connecting to database: " + exc.Message);

                if (exc.StackTrace != null)
                {
                    Console.ForegroundColor = ConsoleColor.Blue;
                    ConsoleLogError(exc.StackTrace);
                }

                if (exc.InnerException != null)
                {
                    Console.WriteLine();
                    Console.ForegroundColor = ConsoleColor.DarkGreen;

                    ConsoleLogError("Inner Type: " + exc.InnerException.GetType().ToString());
                    ConsoleLogError("Inner Message: " + exc.InnerException.Message);
                    ConsoleLogError("Inner Source: " + exc.InnerException.Source);
                }

                Console.ForegroundColor = defaultConsoleForegroundcolor;
                isFatal = true;
                return false;
            }
        }

        /// <summary>
        /// Applies only when the database file exists. A failing ODS version query is taken to mean
        /// the file's format is not supported, and the database manager migrates it. A manager that
        /// is null would throw here, and Main catches that.
        /// </summary>
        private static void CheckMigrateDatabaseRequired(Bootstrapper bootstrapper)
        {
            var databaseManager = bootstrapper.GetDatabaseManager();

            var exist = databaseManager.IsDatabaseExist;

            if (exist)
            {
                try
                {
                    int odsver = databaseManager.GetOdsVersion();
                }
                catch (Exception)
                {
                    Console.WriteLine("Firebird database does not support Ods version: Migrating to version 3.0.14...");
                    databaseManager.MigrateDBtoFB3();
                    Console.WriteLine("Done Migrating...");
                }
            }
        }

        /// <summary>
        /// True only for an internal or external database when the manager exists, the connection
        /// is live and a database version can be read; any exception is logged and counts as not
        /// ready.
        /// </summary>
        private static bool IsDatabaseReady(Bootstrapper bootstrapper, string processId, DatabaseSettings dbConfig)
        {
            try
            {
                switch (dbConfig.DatabaseType)
                {
                    case DatabaseType.Internal:
                    case DatabaseType.External:

                        var databaseManager = bootstrapper.GetDatabaseManager();
                        if (databaseManager is not null)
                        {
                            var isConnected = databaseManager.CheckConnection().Status == Status.Connected;

                            if (isConnected && databaseManager.GetDatabaseVersion() != null)
                            {
                                return true;
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                logger.LogError($"IsDatabaseReady: [{processId}] {ex}");
            }

            return false;
        }

        /// <summary>
        /// Only prints the exception and whether the runtime is terminating; it does not stop the
        /// termination.
        /// </summary>
        private static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;
            var defaultConsoleForegroundcolor = Console.ForegroundColor;
            Console.WriteLine();
            Console.ForegroundColor = ConsoleColor.Red;
            ConsoleLogError("UnhandledException: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "Inner Exception: " + ex.InnerException + Environment.NewLine + "Source: " + ex.Source + Environment.NewLine + "IsTerminating: " + e.IsTerminating);
            Console.ForegroundColor = defaultConsoleForegroundcolor;
        }

        /// <summary>
        /// Every line goes both to the console and to the log, so the logger must already be
        /// assigned.
        /// </summary>
        private static void ConsoleLogInfo(string text)
        {
            Console.WriteLine(text);
            logger.LogInformation(text);
        }

        private static void ConsoleLogError(string text)
        {
            Console.WriteLine(text);
            logger.LogError(text);
        }

        /// <summary>
        /// Looks for a RestoreJobSettings file next to the executing assembly. A file whose
        /// IsRestoreLaunched is already set holds the result of an earlier restore: it is deleted
        /// and no restore runs. Any read or parse error is logged and also means no restore.
        /// </summary>
        private static bool IsRestoreDatabaseRequired(out RestoreJobSettings restoreJobSettings)
        {
            bool result = false;
            restoreJobSettings = null;

            var currDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var jsonFile = Path.Combine(currDir, "RestoreJobSettings");

            if (System.IO.File.Exists(jsonFile))
            {
                try
                {
                    var json = System.IO.File.ReadAllText(jsonFile);

                    restoreJobSettings = JsonHelpers.CreateFromJsonString<RestoreJobSettings>(json);

                    if (restoreJobSettings.IsRestoreLaunched)
                    {
                        restoreJobSettings = null;
                        System.IO.File.Delete(jsonFile);
                    }
                }
                catch (Exception ex)
                {
                    ConsoleLogError($"Cannot determine is restore required. Exception: {ex}");
                }
            }

            result = restoreJobSettings is not null;
            return result;
        }

        /// <summary>
        /// Unpacks the backup next to the archive, moves the current database file and user data
        /// aside with a .TMP suffix, and restores in their place. It writes the outcome back to the
        /// RestoreJobSettings file, so the next master start deletes it. On failure it moves the
        /// saved copies back.
        /// </summary>
        private static void RunRestore(RestoreJobSettings restoreJobSettings, DatabaseType dbType, string connectionString)
        {
            logger.LogInformation("Restore is started.");

            var success = true;
            string tmpDB = null;
            string tmpData = null;
            string tmpUnzipDir = null;
            OperationStatusInfo operationStatusInfo = OperationStatusInfo.Success;

            try
            {
                var dirUnarchiveSuffix = ".TMP";

                // The archive is unpacked into a folder named after it beside it; for example,
                // backups/pkg.zip is unpacked into backups/pkg.
                tmpUnzipDir = Path.Combine(Path.GetDirectoryName(restoreJobSettings.SourceFile), Path.GetFileNameWithoutExtension(restoreJobSettings.SourceFile));

                ZipFile.ExtractToDirectory(restoreJobSettings.SourceFile, tmpUnzipDir);

                if (dbType == DatabaseType.Internal)
                {
                    // The current file is kept under a .TMP extension, for example data.db becomes
                    // data.TMP, so it can be put back if the restore fails.
                    tmpDB = Path.ChangeExtension(restoreJobSettings.TargetFile, dirUnarchiveSuffix);

                    //Rename existing file
                    System.IO.File.Move(restoreJobSettings.TargetFile, tmpDB);

                    // The restore tool is run with -c on the database file taken from the package.
                    var unzippedDB = Path.Combine(tmpUnzipDir, OBROVIK.Worker.BackupRestore.BackupRestoreWorkerService.DatabaseFileName);
                    //The server creates the database anew from the engine's copy (gbak) in the package
                    OBROVIK.Worker.BackupRestore.Assets.Helper.RunGbak(connectionString, "-c", unzippedDB);
                }

                var unzippedData = Path.Combine(tmpUnzipDir, Path.GetFileName(restoreJobSettings.UserDataDir));

                // User data is replaced only when the package holds a folder with the same name as
                // the user data folder; an existing folder is renamed first so it can be put back.
                if (Directory.Exists(unzippedData))
                {
                    if (Directory.Exists(restoreJobSettings.UserDataDir))
                    {
                        tmpData = Path.ChangeExtension(restoreJobSettings.UserDataDir, dirUnarchiveSuffix);
                        //Rename existing directory
                        Directory.Move(restoreJobSettings.UserDataDir, tmpData);
                    }

                    //Move restored data
                    Directory.Move(unzippedData, restoreJobSettings.UserDataDir);
                }
                else
                {
                    // For an external database the user data is the only thing restored, so a
                    // package without it is reported as UserDataDirectoryNotExist.
                    if (dbType == DatabaseType.External)
                    {
                        throw new DirectoryNotFoundException();
                    }
                }

            }
            catch (DirectoryNotFoundException exc)
            {
                success = false;
                operationStatusInfo = OperationStatusInfo.UserDataDirectoryNotExist;
            }
            catch (FileNotFoundException exc)
            {
                success = false;
                operationStatusInfo = OperationStatusInfo.BackupFileNotExist;
            }
            catch (UnauthorizedAccessException exc)
            {
                success = false;
                operationStatusInfo = OperationStatusInfo.FolderAccesDenied;
            }
            catch (Exception exc)
            {
                success = false;
                logger.LogError($"Error occurred during restore. {exc}");
            }
            finally
            {
                var statusString = success ? "Success" : "Failed";
                logger.LogInformation($"Restore status: {statusString}");
                try
                {
                    if (restoreJobSettings is not null)
                    {
                        // IsRestoreLaunched is set whatever the outcome, so the next start reads
                        // the file as a result and does not restore again.
                        restoreJobSettings.IsRestoreLaunched = true;
                        restoreJobSettings.IsRestoreSuccessful = success;
                        restoreJobSettings.OperationStatusInfo = operationStatusInfo;
                        restoreJobSettings.Description = operationStatusInfo.ToString();

                        var content = JsonHelpers.Serialize(restoreJobSettings);
                        var currDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        var jsonFile = Path.Combine(currDir, "RestoreJobSettings");
                        System.IO.File.Delete(jsonFile);
                        System.IO.File.WriteAllText(jsonFile, content);
                    }

                    //always delete temp directory
                    Directory.Delete(tmpUnzipDir, true);

                    if (!string.IsNullOrEmpty(tmpDB))
                    {
                        // Success discards the saved copy; failure moves it back over the target,
                        // overwriting whatever the restore left there.
                        if (success)
                        {
                            System.IO.File.Delete(tmpDB);
                        }
                        else
                        {
                            System.IO.File.Move(tmpDB, restoreJobSettings.TargetFile, true);
                        }
                    }

                    if (!string.IsNullOrEmpty(tmpData))
                    {

                        // Same rule for the user data folder: delete the saved copy on success,
                        // move it back to its original path on failure.
                        if (success)
                        {
                            Directory.Delete(tmpData, true);
                        }
                        else
                        {
                            Directory.Move(tmpData, restoreJobSettings.UserDataDir);
                        }
                    }
                }
                catch (Exception exc)
                {
                    logger.LogError($"Error occurred after restore completed. {exc}");
                }
            }

        }
    }
}
