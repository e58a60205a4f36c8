/*
 * Exercises the shared platform pieces: the static IoC container, module activators, the
 * Serilog-based process log and the JSON language files read by the localizer. Each test gets a
 * fresh temporary folder. The global Serilog logger is flushed and closed before and after every
 * test, because it is process-wide state that would otherwise carry one test's configuration into
 * the next. The log tests run inside InFolder, since the log is written to a folder relative to
 * the current directory; the localizer tests write their language files into the same folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using NUnit.Framework;
using OBROVIK.Service.SystemConfiguration.Activation;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using VELRITIX.Service.Restart.Activation;
using VELRITIX.Service.Restart.Service.Abstract;
using IRestartService = VELRITIX.Service.Restart.Service.Abstract.IRestartService;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The core platform as the program uses it: the container that Program.Main installs with
    /// IoC.CreateIoC after the service modules registered their services, the process log that
    /// LogConfigurator sets up, and the localized texts the parts look up.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CorePlatformTest
    {
        /// <summary>
        /// Created anew for each test with a GUID name and deleted recursively in TearDown.
        /// </summary>
        private string folder;

        [SetUp]
        public void CreateFolder()
        {
            folder = Path.Combine(Path.GetTempPath(), "ts-core-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Serilog.Log.CloseAndFlush();
        }

        [TearDown]
        public void RemoveFolder()
        {
            Serilog.Log.CloseAndFlush();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheContainerResolvesWhatTheModulesRegistered()
        {
            var services = new ServiceCollection();
            var module = new SystemActivator();
            module.Initialize(services);
            // Initialize is called twice; the descriptor count below must still be one, so
            // repeated registration adds no second ISystemService.
            module.Initialize(services);
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            var security = IoC.Instance().GetRequiredService<ISystemSecurityService>();

            Assert.That(security, Is.InstanceOf<SystemSecurityService>());
            // Get and GetRequiredService must hand out the same singleton instance.
            Assert.That(IoC.Instance().Get<ISystemSecurityService>(), Is.SameAs(security));
            Assert.That(services.Where(d => d.ServiceType == typeof(ISystemService)).Count(), Is.EqualTo(1));
            // For a type nobody registered, Get returns null while GetRequiredService throws
            // InvalidOperationException.
            Assert.That(IoC.Instance().Get<IRestartService>(), Is.Null);
            Assert.That(() => IoC.Instance().GetRequiredService<IRestartService>(), Throws.InvalidOperationException);
        }

        [Test]
        public void ALazyServiceIsResolvedOnItsFirstRead()
        {
            var created = 0;
            var services = new ServiceCollection();
            // The factory counts its calls; TryAddSingleton registers it here because nothing else
            // in this collection registered IResourceManager.
            services.TryAddSingleton<IResourceManager>(_ =>
            {
                created++;
                return new StringResourceManager();
            });
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // GetLazy must not resolve anything yet: created stays 0 until Value is first read,
            // and both reads then share one instance built once. A lazy for an unregistered type
            // yields null instead of throwing.
            var lazy = IoC.Instance().GetLazy<IResourceManager>();
            var missing = IoC.Instance().GetLazy<IRestartService>();

            Assert.That(created, Is.EqualTo(0));
            Assert.That(lazy.Value, Is.SameAs(lazy.Value));
            Assert.That(created, Is.EqualTo(1));
            Assert.That(missing.Value, Is.Null);
        }

        [Test]
        public void AModuleRecordsItsServicesOncePerActivation()
        {
            var module = new RestartServiceActivator();
            var container = InversionOfControl.Instance(new ServiceCollection().BuildServiceProvider());

            // Shutdown before any activation and a second Activate in a row must both be harmless.
            // After Shutdown IsActivated is false, and the last Activate must leave one registered
            // service, not one per activation.
            module.Shutdown();
            module.Activate(container);
            module.Activate(container);
            module.Shutdown();
            Assert.That(module.IsActivated, Is.False);
            module.Activate(container);

            Assert.That(module.RegisteredServices, Has.Count.EqualTo(1));
            Assert.That(module.RegisteredServices[0].UriName, Is.EqualTo("restart-service"));
            Assert.That(module.RegisteredServices[0].Operations, Is.EqualTo(new[] { OperationType.TaskRestart }));
        }

        [Test]
        public void LoggersWriteToTheLogFileOfTheProcess()
        {
            var logFile = InFolder(() =>
            {
                LogConfigurator.Configure("proc_ts");
                var logger = Logger.Create<CorePlatformTest>();
                logger.LogDebug("debug {Number}", 1);
                // Debug is written and trace is not, so the configured minimum level is Debug.
                logger.LogTrace("trace {Number}", 2);
                // Both the message and the exception's own message must reach the file.
                logger.ConsoleLogError("Method", "failed", new InvalidOperationException("the cause"));
                // Flushed before leaving InFolder so the file is complete when read; the returned
                // path is built from the folder, not the current directory, so it stays valid
                // after the directory is restored.
                Serilog.Log.CloseAndFlush();
                return Path.Combine(folder, LogConfigurator.LogFolder, "proc_ts.log");
            });

            var text = File.ReadAllText(logFile);
            Assert.That(text, Does.Contain("debug 1"));
            Assert.That(text, Does.Not.Contain("trace 2"));
            Assert.That(text, Does.Contain("failed").And.Contain("the cause"));
        }

        [Test]
        public void ALoggerCreatedBeforeTheLogIsConfiguredWritesToIt()
        {
            // Created before Configure runs; the test passes only if this logger writes to the log
            // configured later instead of to whatever was in place when it was created.
            var early = Logger.Create<EarlyLoggerOwner>();

            var logFile = InFolder(() =>
            {
                LogConfigurator.Configure("proc_early");
                early.LogInformation("written early");
                Serilog.Log.CloseAndFlush();
                return Path.Combine(folder, LogConfigurator.LogFolder, "proc_early.log");
            });

            // A missing file reads as empty, so the failure is an assertion message rather than a
            // FileNotFoundException.
            Assert.That(File.Exists(logFile) ? File.ReadAllText(logFile) : string.Empty, Does.Contain("written early"));
        }

        [Test]
        public void ALanguageFallsBackToItsNeutralCultureThenToTheDefault()
        {
            WriteLanguage("en-US", "{ \"str_lbl_Group\": \"Group\", \"only_en\": \"English\" }");
            WriteLanguage("de", "{ \"str_lbl_Group\": \"Gruppe\" }");
            var localizer = new Localizer(folder);

            // Trace: de-AT has no file, so its neutral culture de answers "Gruppe"; fr-FR has no
            // file and neither has fr, so en-US answers "Group". Get() with no culture uses en-US.
            // A key absent from an existing de file comes back as the key itself, so the fallback
            // works per language, not per key.
            Assert.That(localizer.Get("de-AT").Localize("str_lbl_Group"), Is.EqualTo("Gruppe"));
            Assert.That(localizer.Get("fr-FR").Localize("str_lbl_Group"), Is.EqualTo("Group"));
            Assert.That(localizer.Get().Localize("only_en"), Is.EqualTo("English"));
            Assert.That(localizer.Get("de").Localize("only_en"), Is.EqualTo("only_en"));
        }

        [Test]
        public void ImportedTextsAreReadBackAsEnumerationValuesInAnyLanguage()
        {
            WriteLanguage("en-US", "{ \"str_lbl_Group\": \"Group\", \"str_lbl_OneTouchKey\": \"One-touch key\" }");
            WriteLanguage("de-DE", "{ \"str_lbl_Group\": \"Gruppe\", \"str_lbl_OneTouchKey\": \"Zielwahltaste\" }");
            var services = new ServiceCollection();
            services.AddSingleton<ILocalizer>(new Localizer(folder));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var enumeration = new EnumerationLocalizer();

            // Matching ignores case and surrounding spaces and searches every loaded language, so
            // " zielwahltaste " finds the German text for OneTouchKey. "contact" matches the
            // member name directly, and digit strings are read as numeric values: 2 is Group and 7
            // is Property.
            Assert.That(enumeration.GetEnumerationValue<AddressBookIndividualEntryType>(" zielwahltaste "), Is.EqualTo(AddressBookIndividualEntryType.OneTouchKey));
            Assert.That(enumeration.GetEnumerationValue<AddressBookIndividualEntryType>("Gruppe"), Is.EqualTo(AddressBookIndividualEntryType.Group));
            Assert.That(enumeration.GetEnumerationValue<AddressBookIndividualEntryType>("contact"), Is.EqualTo(AddressBookIndividualEntryType.Contact));
            Assert.That(enumeration.GetEnumerationValue<AddressBookIndividualEntryType>("2"), Is.EqualTo(AddressBookIndividualEntryType.Group));
            Assert.That(enumeration.GetEnumerationValue<AddressBookIndividualEntryType>("7"), Is.EqualTo(AddressBookIndividualEntryType.Property));
        }

        [Test]
        public void OptionalFunctionNamesAreLookedUpInTheRegisteredResources()
        {
            // As the bootstrapper registers it; without an embedded string table a text is its key.
            var services = new ServiceCollection();
            services.TryAddSingleton<IResourceManager, StringResourceManager>();
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            var names = new FunctionNameToLocalizeStringConverter();

            // With no embedded string table, GetValue returns the key's name itself, so the
            // expected value is nameof the StringKey member that InternetFaxKit maps to.
            Assert.That(names.GetValue(OptionalFunctionType.InternetFaxKit), Is.EqualTo(nameof(StringKey.FunctionName_InternetFax)));
        }

        private T InFolder<T>(Func<T> action)
        {
            var previous = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                return action();
            }
            finally
            {
                // Restored in finally because the current directory is process-wide; otherwise a
                // thrown assertion would leave later tests working in a folder that TearDown
                // deletes.
                Directory.SetCurrentDirectory(previous);
            }
        }

        private void WriteLanguage(string language, string json)
        {
            // One file per culture, named by its culture code, which is how the Localizer built on
            // this folder finds them.
            File.WriteAllText(Path.Combine(folder, language + ".json"), json);
        }

        /// <summary>
        /// Exists only to give the early logger a category type of its own.
        /// </summary>
        private sealed class EarlyLoggerOwner
        {
        }
    }
}
