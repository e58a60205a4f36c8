/*
 * Runs the built launcher as a child `dotnet` process in a temporary folder with its own settings
 * file. It then checks, over HTTPS and through the Firebird database, what the program does:
 * registry entries, middleware order, sign-in, users, discovery tasks, traps and shutdown.
 * StartTest shares one main process across its tests: OneTimeSetUp picks four free loopback ports,
 * writes them into a copy of the settings, drops the old database and waits until the process
 * answers. The Order attributes run the tests in sequence because later tests use the
 * administrator, EULA and tasks made earlier, and Order(6) stops the process. StartRulesTest needs
 * no child process: it reads startup arguments by reflection, reads and writes a settings file,
 * and activates bootstrapper modules in a per-test folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.Data.Users;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Service.SystemConfiguration.Models;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using VELRITIX.DataAccess.DbManager;
using VELRITIX.Main.Launcher;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The start: the built program run as a child process with no argument (proc_main),
    /// in a folder of its own whose settings file names free loopback ports, against the Firebird
    /// server on this machine; and the start's own rules (arguments, settings, middleware order).
    /// On Linux the database manager always uses /var/lib/firebird/2.5/data/ndmdb.fdb (the
    /// settings name no file), so this fixture drops and recreates that database.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class StartTest
    {
        /// <summary>
        /// Connection settings for the Firebird server on this machine on its default port. The
        /// fixture uses them to drop the database and to read tasks, create users and set the EULA
        /// directly.
        /// </summary>
        private static readonly DatabaseSettings DbSettings = new DatabaseSettings
        {
            DatabaseType = DatabaseType.Firebird, Server = "127.0.0.1", PortNumber = 3050, UserID = "SYSDBA", Password = "masterkey"
        };

        /// <summary>
        /// The launcher assembly's path: it is run through `dotnet`, and its folder supplies the
        /// settings file that each run copies.
        /// </summary>
        private static readonly string ProgramPath = typeof(Program).Assembly.Location;

        /// <summary>
        /// Temporary folder used as the child's working directory and as its HOME, so logs,
        /// settings and its certificate store all stay inside it.
        /// </summary>
        private string folder;
        /// <summary>
        /// The four ports from FreePorts, in the order they are written into the settings: main
        /// HTTP, main HTTPS, replica HTTP, replica HTTPS.
        /// </summary>
        private int mainHttp;
        private int mainHttps;
        private int replicaHttp;
        private int replicaHttps;
        /// <summary>
        /// The main process. The weekly-discovery test replaces it after a restart, and Order(6)
        /// leaves it exited for the teardown.
        /// </summary>
        private Process main;
        /// <summary>
        /// Output and error lines of every main process run, including the one after the restart.
        /// WaitUntilAnswering shows its tail when a port never answers.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// Client shared by Send, Get, ServiceCall and WaitUntilAnswering; it does not follow
        /// redirects.
        /// </summary>
        private HttpClient client;

        /// <summary>
        /// Sends a POSIX signal. Process.Kill sends SIGKILL on Unix, whereas signal 15 (SIGTERM)
        /// lets the host run its shutdown.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int pid, int sig);

        [OneTimeSetUp]
        public void StartMainProcess()
        {
            // A fresh name per run, so leftover folders from earlier runs never collide with this
            // one.
            folder = Path.Combine(Path.GetTempPath(), "st-start-" + Guid.NewGuid().ToString("N"));
            // A "lib" folder marks the program's folder; without it the no-argument start moves
            // to the parent folder.
            Directory.CreateDirectory(Path.Combine(folder, "lib"));

            // All four ports come from one call, so they are distinct, and each is written into
            // the settings under its process.
            var ports = FreePorts(4);
            (mainHttp, mainHttps, replicaHttp, replicaHttps) = (ports[0], ports[1], ports[2], ports[3]);
            // Only the four port values change; every other setting stays as shipped next to the
            // built program.
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(ProgramPath), Configuration.FileName)));
            settings["processes"]["proc_main"]["port"] = ports[0];
            settings["processes"]["proc_main"]["portHttps"] = ports[1];
            settings["processes"]["proc_replica"]["port"] = ports[2];
            settings["processes"]["proc_replica"]["portHttps"] = ports[3];
            File.WriteAllText(Path.Combine(folder, Configuration.FileName), settings.ToString());

            // The manager resolves the database path itself, so this checks and drops whatever
            // database the program would open.
            var manager = new VelritixDatabaseManagerFactory().CreateManager(DbSettings);
            if (manager.IsDatabaseExist)
            {
                // Pooled connections left open by this test process would keep the file in use and
                // make the drop fail.
                FbConnection.ClearAllPools();
                try
                {
                    FbConnection.DropDatabase(manager.GetConnectionString());
                }
                catch (FbException ex)
                {
                    // Going on would start the program on the old data, so the whole fixture fails
                    // here instead.
                    Assert.Fail($"ndmdb.fdb is in use by another program or test run: {ex.Message}");
                }
            }

            // Redirects are not followed so that the 307 of the Swagger page stays visible, and
            // the callback accepts any server certificate.
            client = new HttpClient(new HttpClientHandler
            {
                AllowAutoRedirect = false,
                // The program's own self-signed local certificate.
                ServerCertificateCustomValidationCallback = (_, _, _, _) => true
            }) { Timeout = TimeSpan.FromSeconds(30) };

            // Run with no arguments starts the main process, which in turn starts the replica.
            main = Run(output);
            // Blocks for up to 150 seconds until the registry answers on the main HTTPS port, and
            // fails early if the process exits.
            WaitUntilAnswering(mainHttps, main);
        }

        [OneTimeTearDown]
        public void StopMainProcess()
        {
            // Null when OneTimeSetUp failed before the process was started.
            if (main != null)
            {
                // After Order(6) the process has already exited, so no signal is sent and
                // WaitForExit returns at once.
                if (!main.HasExited)
                {
                    kill(main.Id, 15);
                }

                // If the program has not stopped 30 seconds after SIGTERM, Kill(true) ends it
                // together with its child processes.
                if (!main.WaitForExit(30000))
                {
                    main.Kill(true);
                }

                main.Dispose();
            }

            // client is null when setup failed before it was built.
            client?.Dispose();
            try
            {
                // A file still held open, such as a log of a process not yet gone, makes the
                // delete throw; the folder is then left behind.
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Needs only the fixture's start: it checks the new database, the registry, logs download,
        /// Swagger and the replica's ports.
        /// </summary>
        [Test, Order(1)]
        public void StartsTheMainProcessWithItsDatabaseServicesSwaggerAndReplica()
        {
            var manager = new VelritixDatabaseManagerFactory().CreateManager(DbSettings);
            Assert.That(manager.IsDatabaseExist, Is.True, "the database is created");
            Assert.That(manager.GetDatabaseVersion(), Is.Not.Null);

            // Every concrete descriptor in the launcher assembly that has a public parameterless
            // constructor is instantiated. If none is found, the next assertion fails instead of
            // passing vacuously.
            var descriptors = typeof(Program).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(ApplicationServiceDescriptor)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (ApplicationServiceDescriptor)Activator.CreateInstance(t))
                .ToList();
            Assert.That(descriptors, Is.Not.Empty);
            // Each descriptor's registry entry must echo its uriName (compared
            // case-insensitively); the failing type names are collected so that all misses are
            // reported at once.
            var notRegistered = descriptors
                .Where(d => !Get(mainHttps, "/service-registry/services/" + d.UriName).Contains($"\"uriName\":\"{d.UriName}\"", StringComparison.OrdinalIgnoreCase))
                .Select(d => d.GetType().Name)
                .ToList();
            Assert.That(notRegistered, Is.Empty, "descriptors missing from the service registry");

            // The logs download is refused until the EULA is accepted, so the flag is written to
            // the database first.
            SetEulaAccepted(true);
            using (var response = Send(mainHttps, HttpMethod.Get, "/clustering/download-logs-instance?lastNLogs=1", (ServiceIdentity.HeaderName, ServiceIdentity.Secret)))
            {
                Assert.That(response.StatusCode, Is.EqualTo(HttpStatusCode.OK), Body(response));
                Assert.That(response.Content.Headers.ContentType?.MediaType, Is.EqualTo("application/zip"));
                // A ZIP archive starts with the bytes 'P','K', so this checks the content really
                // is an archive and not just a header.
                Assert.That(response.Content.ReadAsByteArrayAsync().Result.Take(2), Is.EqualTo(new[] { (byte)'P', (byte)'K' }));
            }

            // A csrf-token header without a sign-in makes the Swagger page redirect, as the last
            // StartRulesTest test shows; here the service identity header lets the call through.
            using (var swagger = Send(mainHttps, HttpMethod.Get, "/apidocs/index.html", ("csrf-token", "x"), (ServiceIdentity.HeaderName, ServiceIdentity.Secret)))
            {
                Assert.That(swagger.StatusCode, Is.EqualTo(HttpStatusCode.OK));
                Assert.That(Body(swagger), Does.Contain("Swagger UI"));
            }

            // The document the page loads.
            Assert.That(JObject.Parse(Get(mainHttps, "/apidocs/all/ndmapi.json", ("csrf-token", "x"), (ServiceIdentity.HeaderName, ServiceIdentity.Secret)))["paths"]?.HasValues, Is.True);

            // The sub-process, started with the registry address, listens on both of its ports;
            // the main process, started without one, on its HTTPS port only.
            WaitUntilAnswering(replicaHttps, main);
            // Plain HTTP on the replica's first port; the main process's HTTP port is checked
            // below to be closed.
            using (var plain = client.GetAsync($"http://localhost:{replicaHttp}/service-registry/services/clustering").GetAwaiter().GetResult())
            {
                Assert.That(plain.StatusCode, Is.EqualTo(HttpStatusCode.OK));
            }

            // A refused connection makes IsListening false, which confirms the main process bound
            // only its HTTPS port.
            Assert.That(IsListening(mainHttp), Is.False);
        }

        /// <summary>
        /// Runs on the same main process as Order(1). It sets the EULA to refused and then back to
        /// accepted before returning, so later tests find it accepted.
        /// </summary>
        [Test, Order(2)]
        public void MiddlewareRunsInTheOrderStartupRequires()
        {
            // Security headers first: on every answer, errors, redirects and the Swagger page included.
            SetEulaAccepted(false);
            // Four responses of different kinds (403 from the EULA check, 404, 307 and 200) are
            // all checked for the same security headers.
            using (var eula = Send(mainHttps, HttpMethod.Get, "/clustering/download-logs-instance?lastNLogs=1"))
            using (var unknown = Send(mainHttps, HttpMethod.Get, "/no-such-route"))
            using (var swaggerWithoutSignIn = Send(mainHttps, HttpMethod.Get, "/apidocs/index.html"))
            using (var swagger = Send(mainHttps, HttpMethod.Get, "/apidocs/index.html", ("csrf-token", "x"), (ServiceIdentity.HeaderName, ServiceIdentity.Secret)))
            {
                // The EULA check comes before the service's controllers.
                Assert.That(eula.StatusCode, Is.EqualTo(HttpStatusCode.Forbidden));
                // The EULA check answers with this plain body before any controller runs.
                Assert.That(Body(eula), Is.EqualTo("EulaNotAccepted"));
                Assert.That(unknown.StatusCode, Is.EqualTo(HttpStatusCode.NotFound));
                // Without a sign-in, the Swagger page sends the browser to the sign-in route of
                // the web client.
                Assert.That(swaggerWithoutSignIn.StatusCode, Is.EqualTo(HttpStatusCode.TemporaryRedirect));
                Assert.That(swaggerWithoutSignIn.Headers.Location?.OriginalString, Is.EqualTo("/#/signIn"));
                foreach (var response in new[] { eula, unknown, swaggerWithoutSignIn, swagger })
                {
                    Assert.That(response.Headers.Contains("Content-Security-Policy"), Is.True, response.RequestMessage.RequestUri.ToString());
                    Assert.That(response.Headers.GetValues("X-Frame-Options").Single(), Is.EqualTo("deny"));
                }
            }

            // Accepted again so that the CORS and compression calls below reach their endpoints.
            SetEulaAccepted(true);

            // CORS after routing and before authorization: a preflight of an allowed origin is
            // answered without credentials; an origin outside the policy gets no CORS header.
            var allowed = $"https://localhost:{replicaHttps}";
            // The replica's HTTPS origin is used as the allowed one; port 1 is an origin that the
            // program serves on no process.
            using (var preflight = Send(mainHttps, HttpMethod.Options, "/clustering/instances", ("Origin", allowed), ("Access-Control-Request-Method", "GET")))
            using (var other = Send(mainHttps, HttpMethod.Options, "/clustering/instances", ("Origin", "https://localhost:1"), ("Access-Control-Request-Method", "GET")))
            {
                // A preflight answered by CORS middleware ends with 204 before authorization could
                // turn it into a 401.
                Assert.That(preflight.StatusCode, Is.EqualTo(HttpStatusCode.NoContent));
                Assert.That(preflight.Headers.GetValues("Access-Control-Allow-Origin").Single(), Is.EqualTo(allowed));
                Assert.That(other.Headers.Contains("Access-Control-Allow-Origin"), Is.False);
            }

            // Compression before the other middleware: the Swagger document, written last in the
            // pipeline, comes compressed (over plain HTTP, the replica's second port; the
            // compression is not enabled for HTTPS).
            WaitUntilAnswering(replicaHttps, main);
            // Only the replica's HTTP port serves plain HTTP here; the main process has none, and
            // compression is not on for HTTPS.
            using (var request = new HttpRequestMessage(HttpMethod.Get, $"http://localhost:{replicaHttp}/apidocs/all/ndmapi.json"))
            {
                request.Headers.TryAddWithoutValidation("csrf-token", "x");
                request.Headers.TryAddWithoutValidation(ServiceIdentity.HeaderName, ServiceIdentity.Secret);
                request.Headers.TryAddWithoutValidation("Accept-Encoding", "gzip");
                using var compressed = client.SendAsync(request).GetAwaiter().GetResult();
                Assert.That(compressed.StatusCode, Is.EqualTo(HttpStatusCode.OK));
                // Exactly one encoding, gzip, which is the one the request asked for.
                Assert.That(compressed.Content.Headers.ContentEncoding, Is.EqualTo(new[] { "gzip" }));
            }

            // Authentication before authorization: an anonymous call of a signed-in action is
            // refused with 401 by the program's own scheme.
            using (var anonymous = Send(mainHttps, HttpMethod.Get, "/clustering/instances"))
            {
                // The same route the preflight reached: without its OPTIONS method and without a
                // sign-in, the call gets 401 and not 403 or 404.
                Assert.That(anonymous.StatusCode, Is.EqualTo(HttpStatusCode.Unauthorized));
            }
        }

        /// <summary>
        /// Relies on the empty users table of the fresh database. The password set here is the one
        /// the Order(4) test signs in with.
        /// </summary>
        [Test, Order(3)]
        public void TheFirstAdministratorSignsInAndAUserOfTheLesserRoleIsRefusedAdministratorActions()
        {
            // No user is stored: a caller on this machine makes the first administrator, asked for
            // a new password first.
            var adminCookies = new CookieContainer();
            // A cookie client keeps the access and csrf_token cookies that the sign-in sets, so
            // later calls are made as that user.
            using var admin = CookieClient(adminCookies);
            // With no new password, the first administrator's sign-in is answered LoginCancelled,
            // which means a password must be chosen first.
            Assert.That(Login(admin, "admin", "", null), Is.EqualTo(UILoginResult.LoginCancelled));
            Assert.That(Login(admin, "admin", "", "Adm1n-pass"), Is.EqualTo(UILoginResult.Success));
            // The user information must not return the password: pass comes back as null.
            var information = JObject.Parse(Body(Call(admin, HttpMethod.Get, "/authentication-service/user-information")));
            Assert.That(((string)information["login"], (UserRoles)(int)information["role"], (string)information["pass"]), Is.EqualTo(("admin", UserRoles.Administrator, (string)null)));

            // A call that changes state carries the antiforgery token of the sign-in (cookie
            // csrf_token, header csrf-token).
            var csrf = adminCookies.GetCookies(new Uri($"https://localhost:{mainHttps}"))["csrf_token"].Value;
            // A state-changing call without the csrf-token header gets 400, even though its
            // cookies are valid; the same call with the header gets 200.
            Assert.That(Call(admin, HttpMethod.Post, "/system-configuration-service/eula", "true").StatusCode, Is.EqualTo(HttpStatusCode.BadRequest));
            Assert.That(Call(admin, HttpMethod.Post, "/system-configuration-service/eula", "true", csrf).StatusCode, Is.EqualTo(HttpStatusCode.OK));

            // A user of the lesser role (stored as the users service stores it, under one of the role's names).
            var connectionString = new VelritixDatabaseManagerFactory().CreateManager(DbSettings).GetConnectionString();
            // UsersDataAccess resolves its settings through the global IoC, so this test process
            // builds a container with the database settings before using it.
            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings => (settings.DatabaseSettings, settings.ConnectionString) = (DbSettings, connectionString));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            // The user is written straight to the database, so its password handling is the data
            // layer's own and not the users service's.
            new UsersDataAccess().Create(new User { Login = "observer", Pass = "0bserver-pass", Role = UserRoles.Observer });
            using var observer = CookieClient(new CookieContainer());
            // A wrong password gives AccessDenied. The right one then signs in without a
            // new-password step, because only the first administrator is asked for one.
            Assert.That(Login(observer, "observer", "wrong", null), Is.EqualTo(UILoginResult.AccessDenied));
            Assert.That(Login(observer, "observer", "0bserver-pass", null), Is.EqualTo(UILoginResult.Success));
            // The observer is refused the administrator's user list with 403 but may read the
            // dashboard statistics; the administrator gets 200 for the list.
            Assert.That(Call(observer, HttpMethod.Get, "/users-service/user-list").StatusCode, Is.EqualTo(HttpStatusCode.Forbidden));
            Assert.That(Call(admin, HttpMethod.Get, "/users-service/user-list").StatusCode, Is.EqualTo(HttpStatusCode.OK));
            Assert.That(Call(observer, HttpMethod.Get, "/dashboard/tasks/statistics").StatusCode, Is.EqualTo(HttpStatusCode.OK));

            // The Swagger page, over the documents the program serves.
            var page = Call(admin, HttpMethod.Get, "/apidocs/");
            Assert.That(page.StatusCode, Is.EqualTo(HttpStatusCode.OK), Body(page));
            // The page lists the document URLs it loads; the alpha document must be listed and
            // must itself answer 200.
            Assert.That(Body(page), Does.Contain("/apidocs/alpha/ndmapi.json"));
            Assert.That(Call(admin, HttpMethod.Get, "/apidocs/alpha/ndmapi.json").StatusCode, Is.EqualTo(HttpStatusCode.OK));
        }

        /// <summary>
        /// Signs in with the password that the Order(3) test set for the first administrator.
        /// </summary>
        [Test, Order(4)]
        public void AnAdministratorManagesUsersWhoSignInAndTheAuditLogNamesWhatWasDone()
        {
            var adminCookies = new CookieContainer();
            using var admin = CookieClient(adminCookies);
            Assert.That(Login(admin, "admin", "Adm1n-pass", null), Is.EqualTo(UILoginResult.Success));
            var csrf = adminCookies.GetCookies(new Uri($"https://localhost:{mainHttps}"))["csrf_token"].Value;

            // The create call's body is the new user's id, which is then placed unquoted into the
            // update JSON and the delete query string. Role 0 and role 1 are the numeric roles
            // sent.
            var first = Body(Call(admin, HttpMethod.Put, "/users-service/create", @"{ ""login"": ""first"", ""pass"": ""F1rst-pass"", ""role"": 0 }", csrf));
            var second = Body(Call(admin, HttpMethod.Put, "/users-service/create", @"{ ""login"": ""second"", ""pass"": ""S2cond-pass"", ""role"": 1 }", csrf));
            Assert.That(Call(admin, HttpMethod.Post, "/users-service/update", $@"{{ ""userId"": {first}, ""login"": ""first"", ""role"": 0, ""firstName"": ""First"" }}", csrf).StatusCode, Is.EqualTo(HttpStatusCode.OK));
            // DELETE takes the ids in the query string and carries no body; the csrf header is
            // still required.
            Assert.That(Call(admin, HttpMethod.Delete, $"/users-service/delete?userIds={second}", null, csrf).StatusCode, Is.EqualTo(HttpStatusCode.OK));

            var users = JArray.Parse(Body(Call(admin, HttpMethod.Get, "/users-service/user-list")));
            // The edited user keeps its login and shows the new first name, and pass comes back as
            // null. The deleted user is absent.
            Assert.That(users.Select(u => ((string)u["login"], (string)u["firstName"], (string)u["pass"])), Does.Contain(("first", "First", (string)null)));
            Assert.That(users.Select(u => (string)u["login"]), Does.Not.Contain("second"));
            // The new user signs in with the password set at creation, with no new-password step.
            Assert.That(Login(CookieClient(new CookieContainer()), "first", "F1rst-pass", null), Is.EqualTo(UILoginResult.Success));

            // The download is a ZIP archive with exactly one entry; Single() fails if there are
            // more.
            using var zip = new System.IO.Compression.ZipArchive(Call(admin, HttpMethod.Get, "/audit-log-service/download").Content.ReadAsStream());
            var lines = new StreamReader(zip.Entries.Single().Open()).ReadToEnd();
            // Each audit line is quoted CSV: action, result, acting user, target user. Both the
            // create and the delete of "second" and the edit of "first" are recorded.
            Assert.That(lines, Does.Contain("\"CreateUser\",\"SUCCESS\",\"admin\",\"second\"").And.Contain("\"EditUser\",\"SUCCESS\",\"admin\",\"first\"")
                .And.Contain("\"DeleteUser\",\"SUCCESS\",\"admin\",\"second\""));
            Assert.That(Call(admin, HttpMethod.Put, "/audit-log-service/settings", @"{ ""storagePeriod"": ""Month"" }", csrf).StatusCode, Is.EqualTo(HttpStatusCode.OK));
            // Stored as the name "Month", but read back as the number 4.
            Assert.That(Body(Call(admin, HttpMethod.Get, "/audit-log-service/settings")), Does.Contain("\"storagePeriod\":4"));
        }

        /// <summary>
        /// Each client has its own cookies and therefore its own sign-in. Its base address is the
        /// main HTTPS port, so Call takes relative paths.
        /// </summary>
        private HttpClient CookieClient(CookieContainer cookies)
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = cookies, ServerCertificateCustomValidationCallback = (_, _, _, _) => true })
            {
                BaseAddress = new Uri($"https://localhost:{mainHttps}"),
                Timeout = TimeSpan.FromSeconds(30)
            };
        }

        private static UILoginResult Login(HttpClient client, string login, string password, string newPassword)
        {
            // JSON with a null newPassword is what asks for a normal sign-in; a value sets a new
            // password.
            var body = new JObject { ["login"] = login, ["password"] = password, ["newPassword"] = newPassword }.ToString();
            // The result field is the integer value of UILoginResult.
            return (UILoginResult)(int)JObject.Parse(Body(Call(client, HttpMethod.Post, "/authentication-service/login", body)))["result"];
        }

        /// <summary>
        /// A null json sends no body. A null csrf sends no csrf-token header, which is how the
        /// tests check for the 400 answer.
        /// </summary>
        private static HttpResponseMessage Call(HttpClient client, HttpMethod method, string path, string json = null, string csrf = null)
        {
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            if (csrf != null)
            {
                request.Headers.Add("csrf-token", csrf);
            }

            return client.SendAsync(request).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Shares Order(3) with the sign-in test. It only reads the main process's log, which the
        /// program writes under its working directory.
        /// </summary>
        [Test, Order(3)]
        public void EveryServiceModuleOfTheMainProcessIsActivated()
        {
            // The bootstrapper logs a module whose registration or activation fails and goes on;
            // its services are then missing from the registry.
            var log = Path.Combine(folder, "logs", "proc_main.log");
            Assert.That(File.Exists(log), Is.True, log);
            // FileShare.ReadWrite is needed because the running program still has the log open for
            // writing.
            using var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // Only lines from the two bootstrapper steps that load and activate modules count;
            // other error lines are ignored.
            var failures = new StreamReader(stream).ReadToEnd().Split('\n')
                .Where(line => line.Contains("[ERR] InitProcessAndLoadModules()") || line.Contains("[ERR] ActivateServices()"))
                .ToList();
            Assert.That(failures, Is.Empty);
        }

        /// <summary>
        /// Needs the EULA accepted and the main process running. The body of the discover call is
        /// the new task's id.
        /// </summary>
        [Test, Order(4)]
        public void ADiscoveryTaskEndsWithItsFinishTimeAndTheNextDiscoveryIsAccepted()
        {
            // No printer answers here: the worker reports its failure over HTTP, which ends the task.
            var (status, body) = ServiceCall(HttpMethod.Post, "/discovery-service/discover", Discovery(null));
            Assert.That(status, Is.EqualTo(HttpStatusCode.OK), body);
            // Polls every 500 ms for up to 60 seconds while the status is 0 or 1 (Scheduled or
            // InProgress).
            var until = DateTime.UtcNow.AddSeconds(60);
            JToken task;
            do
            {
                Thread.Sleep(500);
                task = JObject.Parse(ServiceCall(HttpMethod.Get, $"/task-manager/tasks/{body}/details", null).Body)["taskDetails"];
            }
            while ((int)task["statusId"] is 0 or 1 && DateTime.UtcNow < until);

            Assert.That((int)task["statusId"], Is.AnyOf(2, 3), "Completed or Failed");
            // A finished task must have finishTime set, and it must not be earlier than startTime.
            Assert.That((long?)task["finishTime"], Is.GreaterThanOrEqualTo((long)task["startTime"]));
            // A second discovery is refused with 409 while one is running, so an OK shows that the
            // first one really ended.
            Assert.That(ServiceCall(HttpMethod.Post, "/discovery-service/discover", Discovery(null)).Status, Is.EqualTo(HttpStatusCode.OK), "no longer 409");

            // The task list shows the flags a task is stored with.
            var id = ServiceCall(HttpMethod.Post, "/task-manager/tasks", @"{ ""taskName"": ""flags"", ""schedule"": ""Manual"", ""persistent"": true, ""sendNotification"": true, ""operations"": [] }").Body;
            var listed = JObject.Parse(ServiceCall(HttpMethod.Post, "/task-manager/tasks/list", "{}").Body)["tasks"].Single(t => (string)t["taskId"] == id);
            // The stored flags come back as set, the task is enabled, and a task that never ran
            // has no finishTime.
            Assert.That(((bool)listed["isPersistent"], (bool)listed["isEnabled"], (bool)listed["sendNotification"], (long?)listed["finishTime"]), Is.EqualTo((true, true, true, (long?)null)));
        }

        /// <summary>
        /// Restarts the main process partway through: the schedule must survive the restart in the
        /// database and fire afterwards.
        /// </summary>
        [Test, Order(5)]
        public void AWeeklyDiscoveryScheduledBeforeARestartIsListedAndRunsAfterIt()
        {
            // Editing a job name that does not exist gets 404, not a new job.
            Assert.That(ServiceCall(HttpMethod.Put, "/discovery-service/edit/no-such-job", Discovery(null)).Status, Is.EqualTo(HttpStatusCode.NotFound));

            // Weekly at the next minute but two (local time, as the schedule is given), edited once.
            var at = DateTime.Now.AddMinutes(3);
            // Example: at 14:05:30 on a Tuesday, at is 14:08:30 and the schedule is Tuesday 14:08,
            // so it fires 2.5 minutes later.
            var weekly = Discovery($@"{{ ""schedule"": {{ ""mode"": ""Weekly"", ""weekday"": ""{at.DayOfWeek}"", ""time"": ""{at:HH:mm}"" }} }}");
            Assert.That(ServiceCall(HttpMethod.Post, "/discovery-service/add-settings", weekly).Status, Is.EqualTo(HttpStatusCode.OK));
            // Single() requires this to be the only scheduled discovery at this point.
            var jobName = (string)JArray.Parse(ServiceCall(HttpMethod.Get, "/discovery-service/view-scheduled", null).Body).Single()["jobName"];
            // The edit answers with the job's name after the edit, which is the name listed after
            // the restart.
            var (status, edited) = ServiceCall(HttpMethod.Put, $"/discovery-service/edit/{jobName}", weekly);
            Assert.That(status, Is.EqualTo(HttpStatusCode.OK), edited);
            // Counts discovery tasks before the restart, so a task started by the schedule shows
            // as a rise in the count.
            int before = DiscoveryTaskCount();

            // SIGTERM, then a new main process in the same folder and on the same ports, writing
            // into the same output buffer.
            kill(main.Id, 15);
            Assert.That(main.WaitForExit(60000), Is.True);
            main = Run(output);
            WaitUntilAnswering(mainHttps, main);

            var listed = JArray.Parse(ServiceCall(HttpMethod.Get, "/discovery-service/view-scheduled", null).Body);
            // Exactly one job is listed, and it is the edited one, not a second copy.
            Assert.That(listed.Select(j => (string)j["jobName"]), Is.EqualTo(new[] { edited }));
            // Waits until one minute after at: in the example above, until 14:09:30, checking once
            // a second.
            var until = at.AddMinutes(1);
            while (DiscoveryTaskCount() == before && DateTime.Now < until)
            {
                Thread.Sleep(1000);
            }

            Assert.That(DiscoveryTaskCount(), Is.GreaterThan(before), "the stored weekly discovery started a task");
        }

        /// <summary>
        /// Needs the printer process to bind UDP port 161 on this machine, and the program to
        /// receive traps on port 162.
        /// </summary>
        [Test, Order(5)]
        public void ATrapFromAPrintersAddressRefreshesThatDevice()
        {
            // The stand-in printer on the port the program asks, discovered; its location is then
            // changed behind the program and a v2c trap is sent from its address.
            using var printer = Process.Start(new ProcessStartInfo("dotnet", $"\"{DeviceControllerTest.PrinterDll()}\" 161") { RedirectStandardOutput = true });
            try
            {
                // Reading the first line blocks until the printer process has started and printed
                // its banner.
                Assert.That(printer.StandardOutput.ReadLine(), Does.StartWith("Stand-in printer"));
                // The last discovery of the tests before (the weekly one, only just stored as a task:
                // the manager answers 409 only once the task manager has answered it) ends first;
                // two discoveries of one new printer both store it, and one fails on the other's
                // update of the same rows.
                if (LastDiscoveryTaskId() is int last)
                {
                    // The result is ignored: this only waits (for up to 60 seconds) until that
                    // task ends.
                    TaskEnd(last.ToString());
                }
                var discovery = ServiceCall(HttpMethod.Post, "/discovery-service/discover", Discovery(null)).Body;
                Assert.That(TaskEnd(discovery), Is.EqualTo(2), "discovery Completed");
                // Changes the value that the device later reports as sysLocation, without the
                // program knowing, so only a refresh can show it.
                DeviceControllerTest.SnmpSet(161, new Lextm.SharpSnmpLib.Variable(new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.2.1.1.6.0"), new Lextm.SharpSnmpLib.OctetString("Room 7")));
                using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
                var community = new Lextm.SharpSnmpLib.OctetString("public");
                // Trap reception is started and must answer "true" before the trap is sent, or the
                // datagram would not be received.
                Assert.That(ServiceCall(HttpMethod.Get, "/snmp-trap-service/start", null).Body, Is.EqualTo("true"));
                // Request id 2, community "public" as used in the discovery, and no variables. The
                // program identifies the device only by the sender's address.
                var trap = new Lextm.SharpSnmpLib.Messaging.TrapV2Message(2, Lextm.SharpSnmpLib.VersionCode.V2, community, []).ToBytes();
                udp.Send(trap, trap.Length, new IPEndPoint(IPAddress.Loopback, 162));

                // The refresh task is named after its first operation.
                using var connection = new FbConnection(new VelritixDatabaseManagerFactory().CreateManager(DbSettings).GetConnectionString());
                connection.Open();
                // MAX over no rows gives DBNull, which the loop below treats as "no refresh task
                // yet".
                using var query = new FbCommand(@"SELECT MAX(""task_id"") FROM ""Tasks"" WHERE ""task_name"" = @name", connection);
                query.Parameters.AddWithValue("name", nameof(OperationType.GetFunctionalityPolling));
                object refresh = DBNull.Value;
                // Sleep is the loop's step, so the first query runs at once; the database is
                // polled for up to 30 seconds.
                for (var until = DateTime.UtcNow.AddSeconds(30); refresh is DBNull && DateTime.UtcNow < until; Thread.Sleep(500))
                {
                    refresh = query.ExecuteScalar();
                }
                // refresh is still DBNull if no task appeared; TaskEnd is then called with an
                // empty id.
                Assert.That(TaskEnd(refresh.ToString()), Is.EqualTo(2), "refresh Completed");
                // Single() requires the discovery to have stored exactly one device.
                var device = JArray.Parse(ServiceCall(HttpMethod.Get, "/device-service/devices/baseinfo/all", null).Body).Single();
                var info = JObject.Parse(ServiceCall(HttpMethod.Get, $"/device-service/devices/{device["deviceId"]}/general-info", null).Body);
                Assert.That((string)info["baseInfo"]["sysLocation"], Is.EqualTo("Room 7"));
            }
            finally
            {
                // Runs even when an assertion fails, so the printer process never keeps port 161
                // open after the test.
                printer.Kill();
            }
        }

        /// <summary>Waits until the task leaves Scheduled and InProgress; its status then.</summary>
        private int TaskEnd(string taskId)
        {
            // It sleeps before every read, including the first. After 60 seconds it returns
            // whatever status it last read, and the caller's assertion decides.
            var until = DateTime.UtcNow.AddSeconds(60);
            int status;
            do
            {
                Thread.Sleep(500);
                status = (int)JObject.Parse(ServiceCall(HttpMethod.Get, $"/task-manager/tasks/{taskId}/details", null).Body)["taskDetails"]["statusId"];
            }
            while (status is 0 or 1 && DateTime.UtcNow < until);
            return status;
        }

        /// <summary>
        /// Ends the shared main process. The teardown then finds it already exited, and the
        /// unordered tests start their own processes.
        /// </summary>
        [Test, Order(6)]
        public void StoppingTheMainProcessStopsItsSubProcesses()
        {
            // SIGTERM, as a service manager stops the program: the host stops, and the
            // bootstrapper's shutdown stops the replica it started.
            kill(main.Id, 15);
            Assert.That(main.WaitForExit(60000), Is.True);
            // Exit code 0 shows that SIGTERM led to a normal shutdown, not to a crash.
            Assert.That(main.ExitCode, Is.EqualTo(0));
            // The replica is given up to 10 seconds after the main process exits to close its
            // port, checked every 200 ms.
            var until = DateTime.UtcNow.AddSeconds(10);
            while (IsListening(replicaHttps) && DateTime.UtcNow < until)
            {
                Thread.Sleep(200);
            }

            Assert.That(IsListening(replicaHttps), Is.False, "the replica still listens");
        }

        /// <summary>
        /// Runs after the ordered tests in its own process, writing to its own log, in the same
        /// folder.
        /// </summary>
        [Test]
        public void AnUnknownProcessIdStopsTheStartWithoutWaitingForAKeyWhenStartedByTheService()
        {
            var log = new StringBuilder();
            // An unknown process id with a registry URL and the /service flag: started this way,
            // the program must exit on its own rather than wait for a key.
            using var process = Run(log, "proc_nope", "https://localhost:1", "/service");
            // A program that waits for a key would be stopped here by the 120-second limit and the
            // test would fail.
            Assert.That(process.WaitForExit(120000), Is.True);
            // Waits for the redirected output to be read to its end.
            process.WaitForExit();
            // The message is read from stdout or stderr, whichever the program writes it to.
            Assert.That(log.ToString(), Does.Contain("Starting FAILED - Invalid process ID: proc_nope"));
            Assert.That(process.ExitCode, Is.EqualTo(0));
        }

        /// <summary>
        /// Starts the launcher with the given arguments, with stdin redirected and both output
        /// streams copied line by line into log.
        /// </summary>
        private Process Run(StringBuilder log, params string[] args)
        {
            var startInfo = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // ArgumentList passes each argument as one item, so a path containing spaces stays a
            // single argument.
            startInfo.ArgumentList.Add(ProgramPath);
            foreach (var arg in args)
            {
                startInfo.ArgumentList.Add(arg);
            }

            // The program's secret is this test's, so the test calls it as its services do; and it
            // trusts its certificate in a store of its own (.NET finds a root by its subject, and
            // every database made anew makes another CN=localhost).
            startInfo.Environment[ServiceIdentity.Variable] = ServiceIdentity.Secret;
            // HOME points at the test folder, so the user certificate store the child writes to is
            // one of its own.
            startInfo.Environment["HOME"] = folder;

            var process = Process.Start(startInfo);
            // Output and error lines arrive on separate threads, so each append locks the builder,
            // as readers of output do.
            process.OutputDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
            process.ErrorDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
            // Asynchronous reading must start, or a full pipe could block the child.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private void WaitUntilAnswering(int port, Process process)
        {
            // Polls every 500 ms for up to 150 seconds, or until the process exits, whichever
            // comes first.
            var until = DateTime.UtcNow.AddSeconds(150);
            while (DateTime.UtcNow < until && !process.HasExited)
            {
                try
                {
                    // A refused connection throws HttpRequestException and a timeout throws
                    // TaskCanceledException; both mean "not yet".
                    using var response = Send(port, HttpMethod.Get, "/service-registry/services/clustering");
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return;
                    }
                }
                catch (HttpRequestException)
                {
                }
                catch (TaskCanceledException)
                {
                }

                Thread.Sleep(500);
            }

            string text;
            // Always reports the main process's buffer, even when the port being waited for is the
            // replica's.
            lock (output) text = output.ToString();
            // Only the last 4000 characters are shown: of 10000 characters, the slice starts at
            // index 6000; a shorter text is shown whole.
            Assert.Fail($"nothing answered on port {port}; program output:{Environment.NewLine}{text[Math.Max(0, text.Length - 4000)..]}");
        }

        /// <summary>
        /// Builds an absolute HTTPS URL on the port. TryAddWithoutValidation lets values such as
        /// "Cookie" or a bare csrf-token pass unchanged.
        /// </summary>
        private HttpResponseMessage Send(int port, HttpMethod method, string path, params (string Name, string Value)[] headers)
        {
            var request = new HttpRequestMessage(method, $"https://localhost:{port}{path}");
            foreach (var (name, value) in headers)
            {
                request.Headers.TryAddWithoutValidation(name, value);
            }

            // Blocks on the call; the caller must dispose the response.
            return client.SendAsync(request).GetAwaiter().GetResult();
        }

        /// <summary>A call of the main process as the program's own services make it.</summary>
        private (HttpStatusCode Status, string Body) ServiceCall(HttpMethod method, string path, string json)
        {
            // Sends the service identity header and no cookie, so the call is made as a service
            // and not as a signed-in user.
            var request = new HttpRequestMessage(method, $"https://localhost:{mainHttps}{path}");
            request.Headers.Add(ServiceIdentity.HeaderName, ServiceIdentity.Secret);
            if (json != null)
            {
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            }

            using var response = client.SendAsync(request).GetAwaiter().GetResult();
            // The body is read before the response is disposed, so the caller gets a string and
            // owns nothing.
            return (response.StatusCode, Body(response));
        }

        /// <summary>
        /// A discovery of this machine's address, with the automatic discovery given; its
        /// passwords are all given (by the flags under the names the model declares), so none is
        /// taken from the default settings.
        /// </summary>
        private static string Discovery(string automaticDiscovery) =>
            $@"{{ ""label"": ""start-test"", ""byAddresses"": {{ ""addresses"": [ ""127.0.0.1"" ] }}, ""automaticDiscovery"": {automaticDiscovery ?? "null"},
                 ""deviceConnectionParams"": {{ ""isUseSnmpv1v2"": true, ""readCommunity"": ""public"", ""timeout"": 1, ""snmpRetries"": 0,
                     ""loginPassword"": """", ""snmpV3Password"": """", ""snmpV3PrivacyPassword"": """", ""commandCenterPassword"": """",
                     ""isNewPasswordSet"": {{ ""isNewLoginPasswordSet"": true, ""isMryOaykb0IfiovcscOic"": true, ""isNewSnmpv3PrivacyPasswordSet"": true, ""isNewCCRXPasswordSet"": true }} }} }}";

        /// <summary>
        /// Counts every stored task named after the DeviceDiscovery operation; the weekly test
        /// compares the count before and after.
        /// </summary>
        private static int DiscoveryTaskCount()
        {
            using var connection = new FbConnection(new VelritixDatabaseManagerFactory().CreateManager(DbSettings).GetConnectionString());
            connection.Open();
            using var command = new FbCommand(@"SELECT COUNT(*) FROM ""Tasks"" WHERE ""task_name"" = @name", connection);
            command.Parameters.AddWithValue("name", OperationType.DeviceDiscovery.ToString());
            return Convert.ToInt32(command.ExecuteScalar());
        }

        private static int? LastDiscoveryTaskId()
        {
            using var connection = new FbConnection(new VelritixDatabaseManagerFactory().CreateManager(DbSettings).GetConnectionString());
            connection.Open();
            using var command = new FbCommand(@"SELECT MAX(""task_id"") FROM ""Tasks"" WHERE ""task_name"" = @name", connection);
            command.Parameters.AddWithValue("name", OperationType.DeviceDiscovery.ToString());
            // MAX over no discovery tasks gives DBNull, which becomes null here, so the caller
            // skips the wait.
            return command.ExecuteScalar() as int?;
        }

        private string Get(int port, string path, params (string Name, string Value)[] headers)
        {
            using var response = Send(port, HttpMethod.Get, path, headers);
            return Body(response);
        }

        /// <summary>
        /// Blocks on the read, which the synchronous tests need.
        /// </summary>
        private static string Body(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Accepts (or withdraws) the EULA where the program keeps it, as its system service does.
        /// </summary>
        private static void SetEulaAccepted(bool accepted)
        {
            // Writes the value straight to the database, so it takes effect without a call to the
            // program's own endpoint.
            var connectionString = new VelritixDatabaseManagerFactory().CreateManager(DbSettings).GetConnectionString();
            new SystemConfigurationDataAccess(DbSettings, connectionString)
                .SetValue("Eula", new EulaAcceptance { Accepted = accepted, UserLogin = "start-test", Date = DateTime.UtcNow });
        }

        /// <summary>
        /// Only a TCP connect on loopback: a refused connection throws SocketException and gives
        /// false; no HTTP is sent.
        /// </summary>
        private static bool IsListening(int port)
        {
            try
            {
                using var connection = new TcpClient();
                connection.Connect(IPAddress.Loopback, port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static int[] FreePorts(int count)
        {
            // All listeners are open at the same time, so the operating system hands out distinct
            // ports; they are closed before the program binds them.
            var listeners = Enumerable.Range(0, count).Select(_ => new TcpListener(IPAddress.Loopback, 0)).ToList();
            listeners.ForEach(l => l.Start());
            var ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
            listeners.ForEach(l => l.Stop());
            return ports;
        }
    }

    /// <summary>
    /// The start's own rules that need no running program: the startup arguments and the settings
    /// file as the bootstrapper reads it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class StartRulesTest
    {
        /// <summary>
        /// A new folder for each test, deleted after it, holds the settings files these tests
        /// write.
        /// </summary>
        private string folder;

        [SetUp]
        public void CreateFolder()
        {
            folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "st-rules-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [TearDown]
        public void DeleteFolder()
        {
            Directory.Delete(folder, true);
        }

        [Test]
        public void StartupArgumentsGiveTheProcessIdRegistryAndServiceFlag()
        {
            // No arguments start the main process; the registry URL is null and the native-wrapper
            // flag is set.
            var none = StartupArgs();
            Assert.That(none.ProcessId, Is.EqualTo(Program.MASTER_PROCESS));
            Assert.That(none.RegistryHostUrl, Is.Null);
            Assert.That(none.IsStartedViaNativeWarpper, Is.True);
            Assert.That(none.IsStartedByService, Is.False);

            // A process id alone clears the native-wrapper flag and still gives no registry URL.
            var replica = StartupArgs(Program.REPLICA_PROCESS);
            Assert.That(replica.ProcessId, Is.EqualTo(Program.REPLICA_PROCESS));
            Assert.That(replica.RegistryHostUrl, Is.Null);
            Assert.That(replica.IsStartedViaNativeWarpper, Is.False);

            var byService = StartupArgs(Program.REPLICA_PROCESS, "https://localhost:1", "/service");
            Assert.That(byService.RegistryHostUrl, Is.EqualTo("https://localhost:1"));
            Assert.That(byService.IsStartedByService, Is.True);
            // The service flag matches only the exact lowercase "/service"; "/SERVICE" leaves it
            // false.
            Assert.That(StartupArgs(Program.REPLICA_PROCESS, "https://localhost:1", "/SERVICE").IsStartedByService, Is.False);
        }

        [Test]
        public void ConfigurationIsReadFromTheSettingsFile()
        {
            var path = Path.Combine(folder, "read.settings.json");
            // The JSON holds an unknown feature set, an extra key, a process with no fields and a
            // database section. These check defaults and that unknown keys survive a write.
            File.WriteAllText(path, @"{ ""featureSet"": ""NoSuchSet"", ""extra"": 5,
                ""processes"": { ""proc_main"": { ""description"": ""Main"", ""host"": ""localhost"", ""port"": 1, ""portHttps"": 2 },
                                 ""proc_x"": { } },
                ""database"": { ""databaseType"": ""Internal"", ""server"": ""127.0.0.1"", ""portNumber"": 3050 } }");

            var configuration = new Configuration(path);
            Assert.That((configuration.GetPort("proc_main"), configuration.GetPortHttps("proc_main"), configuration.GetHost("proc_main")), Is.EqualTo((1, 2, "localhost")));
            // With no wwwroot given, "wwwroot" is returned; with no description, the process id
            // itself.
            Assert.That(configuration.GetWwwRoot("proc_main"), Is.EqualTo("wwwroot"));
            Assert.That(configuration.GetDescription("proc_x"), Is.EqualTo("proc_x"));
            Assert.That(configuration.GetProcess("PROC_MAIN"), Is.Null, "process ids are case-sensitive");
            // An unknown feature set name falls back to FeatureSet.Standard.
            Assert.That(configuration.GetFeatureSet(), Is.EqualTo(FeatureSet.Standard));

            var database = configuration.GetDatabaseConfig();
            database.Server = "localhost";
            // Changing the returned object does not change the configuration until
            // UpdateDatabaseConfig writes it.
            Assert.That(configuration.GetDatabaseConfig().Server, Is.EqualTo("127.0.0.1"), "a copy until it is stored");
            // The write must change only the database section; the process port and the extra key
            // read back unchanged.
            configuration.UpdateDatabaseConfig(database);
            var reread = new Configuration(path);
            Assert.That(reread.GetDatabaseConfig().Server, Is.EqualTo("localhost"));
            Assert.That(reread.GetDatabaseConfig().DatabaseType, Is.EqualTo(DatabaseType.Internal));
            Assert.That(reread.GetPort("proc_main"), Is.EqualTo(1));
            Assert.That((int)JObject.Parse(File.ReadAllText(path))["extra"], Is.EqualTo(5));

            // The bootstrapper reads the settings of the current folder: a process the file does
            // not name, or names without a port, is not started.
            var current = Directory.CreateDirectory(Path.Combine(folder, "cwd")).FullName;
            File.Copy(path, Path.Combine(current, Configuration.FileName), true);
            var previous = Directory.GetCurrentDirectory();
            try
            {
                // The bootstrapper reads its settings from the current folder, so it is switched
                // here and restored in the finally block, even when an assertion fails.
                Directory.SetCurrentDirectory(current);
                var bootstrapper = new Bootstrapper("OBROVIK", "proc_main", new VelritixDatabaseManagerFactory());
                Assert.That(bootstrapper.CheckConfiguration("proc_main")?.PortHttps, Is.EqualTo(2));
                // proc_x is named in the file but has no port, so it gives null, the same as an id
                // the file lacks.
                Assert.That(bootstrapper.CheckConfiguration("proc_x"), Is.Null);
                Assert.That(bootstrapper.CheckConfiguration("proc_nope"), Is.Null);
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
        }

        [Test]
        public void TheTaskManagerFindsTheServiceOfAnOperationThatOnlyAModuleRegisters()
        {
            // The TCP send-data module names its operation when it is activated; no descriptor does.
            const OperationType operation = OperationType.VELRITIX_Service_TCP_SendData_Operation;
            // The locator's registrations persist across tests in this process, so if another test
            // has already registered the operation, the test is inconclusive instead of passing
            // vacuously.
            Assume.That(OperationServiceLocator.GetService(operation), Is.Null);
            ActivateModulesOf("VELRITIX_Service_TCP_SendData_Feature");

            Assert.That(OperationServiceLocator.GetService(operation), Is.EqualTo(ServiceName.VELRITIX_Service_TCP_SendData_Title));
        }

        [Test]
        public async Task TheTaskManagerFindsTheWorkerOfTheDiscoveryThatTheDiscoveryManagerSchedules()
        {
            ActivateModulesOf("Service");
            // The mock captures the request the scheduler sends, and answers with the task id 1.
            var taskManager = new Moq.Mock<OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient>();
            OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest request = null;
            taskManager.Setup(t => t.ScheduleTask(Moq.It.IsAny<OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest>()))
                .Callback<OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest>(r => request = r).Returns(Task.FromResult(1));
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton(taskManager.Object);
            // The scheduler resolves the client and logging from the global IoC, which is replaced
            // here.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // Empty discovery details are enough: the test only needs the operation type of the
            // request.
            await new VELRITIX.Manager.Discovery.Services.DiscoveryTaskScheduler().ScheduleImmediateDiscoveryTask(
                new VELRITIX.Utility.DomainModel.Discovery.DiscoveryDetails { DeviceConnectionParams = new() }, new());

            // 032's activator registers the discovery worker (095) under the device service.
            Assert.That(OperationServiceLocator.GetService(request.Operations.Single().Type), Is.EqualTo(ServiceName.Device));
        }

        /// <summary>
        /// Writes settings with a single process, proc_x, on port 1 with only the given feature,
        /// then runs registration and activation as the bootstrapper does at start.
        /// </summary>
        private void ActivateModulesOf(string feature)
        {
            File.WriteAllText(Path.Combine(folder, Configuration.FileName),
                $@"{{ ""processes"": {{ ""proc_x"": {{ ""port"": 1, ""features"": [ ""{feature}"" ] }} }} }}");
            var previous = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(folder);
                var bootstrapper = new Bootstrapper("OBROVIK", "proc_x", new VelritixDatabaseManagerFactory());
                var services = new ServiceCollection();
                bootstrapper.InitProcessAndLoadModules(services, "proc_x");
                // Activation uses a provider built from the services registered just before;
                // activation registers the operations in the locator.
                bootstrapper.ActivateServices(InversionOfControl.Instance(services.BuildServiceProvider()));
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
        }

        /// <summary>
        /// The four properties read from the program's internal startup arguments type, with their
        /// names as the program spells them.
        /// </summary>
        private sealed record Args(string ProcessId, string RegistryHostUrl, bool IsStartedByService, bool IsStartedViaNativeWarpper);

        /// <summary>
        /// The program's (internal) ObrovikStartupArgs of these arguments.
        /// </summary>
        private static Args StartupArgs(params string[] args)
        {
            // The type is internal, so it is found by name; throwOnError makes a renamed type fail
            // here and not later.
            var type = typeof(Program).Assembly.GetType("VELRITIX.Main.Launcher.ObrovikStartupArgs", true);
            // NonPublic finds a constructor that is not public. The string array is wrapped in an
            // object array, so it is passed as the one argument and not spread.
            var instance = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { args }, null);
            object Read(string name) => type.GetProperty(name).GetValue(instance);
            return new Args((string)Read("ProcessId"), (string)Read("RegistryHostUrl"), (bool)Read("IsStartedByService"), (bool)Read("IsStartedViaNativeWarpper"));
        }

        [Test]
        public async Task TheApiDocsRedirectARequestWithACsrfHeaderOrAnAccessCookieButNoSignIn()
        {
            // Each header is tested alone: a csrf-token header, or an access_token cookie, on a
            // request with no signed-in user.
            foreach (var (name, value) in new[] { ("csrf-token", "x"), ("Cookie", "access_token=x") })
            {
                var context = new Microsoft.AspNetCore.Http.DefaultHttpContext();
                context.Request.Path = "/apidocs/index.html";
                context.Request.Headers[name] = value;
                // The next delegate does nothing, so the status code can only come from the
                // middleware itself.
                await new VELRITIX.Main.Launcher.SwaggerConfig.SwaggerAuthorizedMiddleware(_ => Task.CompletedTask).Invoke(context);
                Assert.That(context.Response.StatusCode, Is.EqualTo((int)HttpStatusCode.TemporaryRedirect), name);
            }
        }
    }
}
