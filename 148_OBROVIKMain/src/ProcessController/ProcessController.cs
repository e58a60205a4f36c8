/*
 * Starts and stops child processes that rerun the current program, keyed by a process id string.
 * Execute builds the start information, launches the process and records it in a concurrent
 * dictionary. IsRunning and GetRunningProcesses ask the recorded processes whether they have
 * exited, and Stop removes, kills and disposes one. An id stays recorded after its process exits
 * on its own, until Stop or StopAll removes it; a later Execute for that id replaces the entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Main.ProcessController
{
    /// <summary>
    /// <see cref="IProcessController"/> that runs the program again with the process id and the
    /// service registry address as arguments, in the current directory.
    /// </summary>
    public class ProcessController : IProcessController
    {
        /// <summary>
        /// Ordinal comparison makes ids case-sensitive, so "A" and "a" are two separate processes.
        /// </summary>
        private readonly ConcurrentDictionary<string, Process> _processes = new ConcurrentDictionary<string, Process>(StringComparer.Ordinal);
        private readonly Func<string, string> _registryHostUrl;
        private readonly ILogger<ProcessController> _logger;

        /// <param name="registryHostUrl">Gives, for a process id, the service registry address handed to that process; null or empty hands none.</param>
        /// <param name="logger">The logger; may be null.</param>
        public ProcessController(Func<string, string> registryHostUrl, ILogger<ProcessController> logger)
        {
            // A missing address function is replaced by one returning null, so no address argument
            // is passed.
            _registryHostUrl = registryHostUrl ?? (_ => null);
            _logger = logger;
        }

        public bool Execute(string procId)
        {
            if (string.IsNullOrWhiteSpace(procId))
            {
                throw new ArgumentException("The process id must not be empty.", nameof(procId));
            }

            // A recorded process that has exited does not count as running, so its id can be
            // started again.
            if (IsRunning(procId))
            {
                _logger?.LogInformation($"Execute(): process {procId} is already running");
                return false;
            }

            // The address function is called before the launch, outside the try block, so an
            // exception it throws reaches the caller.
            var startInfo = CreateStartInfo(procId, _registryHostUrl(procId));

            try
            {
                // Launch failures, such as a missing executable, are caught and reported as false
                // instead of being thrown.
                var process = Process.Start(startInfo);

                // Process.Start can return null without throwing, and that is treated as a failed
                // start.
                if (process == null)
                {
                    _logger?.LogError($"Execute(): process {procId} could not be started");
                    return false;
                }

                // The indexer overwrites any earlier entry for this id, such as one whose process
                // has exited.
                _processes[procId] = process;
                _logger?.LogInformation($"Execute(): process {procId} started, pid: {process.Id}");
                return true;
            }
            catch (Exception ex)
            {
                _logger?.LogError($"Execute(): process {procId} could not be started: {ex}");
                return false;
            }
        }

        public bool IsRunning(string procId)
        {
            if (procId == null || !_processes.TryGetValue(procId, out var process))
            {
                return false;
            }

            try
            {
                // HasExited throws InvalidOperationException when no process is associated with
                // the object, and that case counts as not running.
                return !process.HasExited;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        public void Stop(string procId)
        {
            // The entry is removed first, so a concurrent Stop for the same id finds nothing and
            // returns. Each process is therefore killed and disposed once.
            if (procId == null || !_processes.TryRemove(procId, out var process))
            {
                return;
            }

            try
            {
                if (!process.HasExited)
                {
                    // Kill(true) ends the whole process tree. The wait then lasts at most ten
                    // seconds, and a timeout is not reported.
                    process.Kill(true);
                    process.WaitForExit(10000);
                }

                _logger?.LogInformation($"Stop(): process {procId} stopped");
            }
            catch (Exception ex)
            {
                _logger?.LogError($"Stop(): process {procId} could not be stopped: {ex}");
            }
            finally
            {
                // The entry is already removed, so the handle is disposed even when killing
                // failed.
                process.Dispose();
            }
        }

        public void StopAll()
        {
            // ToList takes a snapshot of the keys, because Stop removes entries while the loop
            // runs.
            foreach (var procId in _processes.Keys.ToList())
            {
                Stop(procId);
            }
        }

        public IEnumerable<string> GetRunningProcesses()
        {
            // Exited processes are left out of the result but stay recorded.
            return _processes.Keys.Where(IsRunning).ToList();
        }

        /// <summary>
        /// The same program as the current process: its executable when it runs as one, else the
        /// dotnet host with the program's assembly.
        /// </summary>
        private static ProcessStartInfo CreateStartInfo(string procId, string registryHostUrl)
        {
            // Under the dotnet host, MainModule is the host itself, so the entry assembly is
            // passed as its first argument. Otherwise the program's own executable is started.
            var current = Process.GetCurrentProcess().MainModule?.FileName;
            var entryAssembly = System.Reflection.Assembly.GetEntryAssembly()?.Location;
            // The child inherits this process's current working directory and receives an identity
            // environment variable from ServiceIdentity. UseShellExecute must be false to set the
            // environment.
            var startInfo = new ProcessStartInfo
            {
                UseShellExecute = false,
                WorkingDirectory = Directory.GetCurrentDirectory(),
                Environment = { [ServiceIdentity.Variable] = ServiceIdentity.Secret }
            };

            // The match ignores case and extension, so both dotnet.exe and DOTNET count.
            var isDotnetHost = current != null && Path.GetFileNameWithoutExtension(current).Equals("dotnet", StringComparison.OrdinalIgnoreCase);

            if (isDotnetHost && !string.IsNullOrEmpty(entryAssembly))
            {
                startInfo.FileName = current;
                startInfo.ArgumentList.Add(entryAssembly);
            }
            else
            {
                // Falls back to Environment.ProcessPath when the main module reports no file name.
                startInfo.FileName = current ?? Environment.ProcessPath;
            }

            // Arguments are added as a list, so each is quoted on its own. The order is the
            // assembly (when present), then the process id, then the registry address.
            startInfo.ArgumentList.Add(procId);

            if (!string.IsNullOrWhiteSpace(registryHostUrl))
            {
                startInfo.ArgumentList.Add(registryHostUrl);
            }

            return startInfo;
        }
    }
}
