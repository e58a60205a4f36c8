/*
 * Keeps a CSV snapshot of FMAudit device data, one three-line block per device, in an EnhanceLogs
 * folder one level above the assembly directory. LogFmaData merges new readings into it. Each
 * stored block is matched to an incoming device by serial number, then by MAC address, and a
 * matched block is replaced with fresh rows. Unmatched blocks are copied unchanged, and devices
 * not yet in the file are appended. GetDeviceData produces exactly the block layout the reader
 * expects, with serial number and MAC address in fixed columns. The whole merge runs under a
 * static lock and goes through a temporary file, which then replaces the snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using FMAudit.Engine.Data;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.Ioc;

namespace NetGW.AccessDevice.Competitor
{
    public class FmaLogger
    {
        /// <summary>
        /// Serializes merges within the process, so two calls never write the temporary file or
        /// swap the snapshot at the same time.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Resolved once from the container, when the type is first used.
        /// </summary>
        private static readonly ILogger<FmaLogger> _logger = IoC.Instance().Get<ILogger<FmaLogger>>();
        private const string FmaValue = "FmaValues.csv";
        private const string FmaValueTemp = "FmaValuesTemp.csv";
        private const string LogPath = @"..\log\EnhanceLogs";

        /// <summary>
        /// Read from the container on every access, so a change to the setting applies to the next
        /// row written.
        /// </summary>
        private static bool IsSecureMode =>
            IoC.Instance().Get<IOptions<AppSettings>>().Value.IsSecureMode;

        /// <summary>
        /// Wraps one device in a list so that both overloads share the same merge.
        /// </summary>
        public static void LogFmaData(FMADevice rawDeviceData) =>
            LogFmaData(new List<FMADevice> { rawDeviceData });

        /// <summary>
        /// Exceptions are logged and swallowed, so the caller cannot tell whether the file was
        /// updated. rawDeviceData is enumerated once per stored block and again for the append
        /// step.
        /// </summary>
        public static void LogFmaData(IEnumerable<FMADevice> rawDeviceData)
        {
            try
            {
                lock (_lock)
                {
                    var path = Path.Combine(AssemblyDirectory, LogPath, FmaValue);
                    var pathTemp = Path.Combine(AssemblyDirectory, LogPath, FmaValueTemp);

                    var updated = new List<FMADevice>();

                    // FileMode.Create truncates a temporary file left by an earlier failed run. If
                    // the log folder does not exist this throws, and the catch only logs it.
                    using (var fs = File.Open(pathTemp, FileMode.Create))
                    {
                        using (var writer = new StreamWriter(fs))
                        {
                            if (File.Exists(path))
                            {
                                using (var filestream = File.OpenRead(path))
                                {
                                    using (var reader = new StreamReader(filestream))
                                    {
                                        // Reads the stored file in blocks of three lines: section
                                        // labels, column names, values.
                                        while (!reader.EndOfStream)
                                        {
                                            var line1 = reader.ReadLine();
                                            // A bad first line is only logged. The block is still
                                            // consumed as three lines, so later blocks are read
                                            // from wherever the lines fall.
                                            if (!line1.StartsWith("Device"))
                                            {
                                                _logger.LogError($"LogFmaData Device data is corrupted {line1}");
                                            }
                                            if (reader.EndOfStream)
                                            {
                                                // Also only logged; reading goes on, and ReadLine
                                                // returns null past the end.
                                                _logger.LogError("LogFmaData Unexpected end of file line1");
                                            }

                                            var line2 = reader.ReadLine();

                                            if (reader.EndOfStream)
                                            {
                                                _logger.LogError("LogFmaData Unexpected end of file line2");
                                            }

                                            var line3 = reader.ReadLine();

                                            // A missing or short values line splits into fewer
                                            // than seven fields, so the block is skipped and its
                                            // three lines are left out of the rewritten file.
                                            var items = (line3 ?? string.Empty).Split(',');

                                            // A block without the key columns is dropped.
                                            if (items.Length < 7)
                                            {
                                                _logger.LogError($"LogFmaData Device data is corrupted line3 {line3}");
                                                continue;
                                            }

                                            FMADevice device = null;

                                            // Indexes 6 and 3 are the "Serial number" and
                                            // "MacAddress" columns written by GetDeviceData. A
                                            // quoted consumable name with a comma cannot shift
                                            // them, because supply columns come after the seven
                                            // key columns.
                                            var serialNumber = items[6];
                                            var macAddress = items[3];

                                            // Serial number is tried first. MAC is used only when
                                            // the stored serial is empty or no incoming device has
                                            // it.
                                            if (!string.IsNullOrEmpty(serialNumber))
                                                device = rawDeviceData.FirstOrDefault(d => d.SerialNumber == serialNumber);

                                            if (device == null && !string.IsNullOrEmpty(macAddress))
                                                device = rawDeviceData.FirstOrDefault(d => d.MacAddress == macAddress);

                                            // NOT FOUND
                                            if (device == null)
                                            {
                                                // Devices absent from this batch keep their stored
                                                // rows, including their old update time.
                                                writer.WriteLine(line1);
                                                writer.WriteLine(line2);
                                                writer.WriteLine(line3);
                                            }

                                            // FOUND
                                            else
                                            {
                                                // If two stored blocks match one device, both are
                                                // replaced by its fresh rows and it is not appended
                                                // again.
                                                updated.Add(device);

                                                // GetDeviceData returns three lines without a final
                                                // newline; WriteLine ends the block.
                                                writer.WriteLine(GetDeviceData(device));
                                            }
                                        }
                                    }
                                }
                            }
                            // Devices that matched no stored block are appended after the existing
                            // ones. Except uses FMADevice's default equality and also drops
                            // repeats within the batch.
                            var notupdated = rawDeviceData.Except(updated);

                            foreach (var device in notupdated)
                            {
                                writer.WriteLine(GetDeviceData(device));
                            }
                        }
                    }

                    // File.Copy without an overwrite flag throws when the target exists, so the
                    // old snapshot is removed first.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    File.Copy(pathTemp, path);
                    // If the copy throws, the temporary file stays in place and the next call
                    // truncates it.
                    File.Delete(pathTemp);
                }
            }
            catch (Exception ex)
            {
                _logger.SecureLogError(ex, $"LogFmaData throw an exception");
            }
        }

        /// <summary>
        /// Builds three lines with equal column counts: section labels, headers and values. Each
        /// section label sits above the first column of its group.
        /// </summary>
        private static string GetDeviceData(FMADevice device)
        {
            var sb = new StringBuilder();
            // Seven commas span the seven identity columns, so the next label lands on the first
            // coverage column. The time is local and formatted by the current culture.
            sb.Append($"Device,Last update time:,{DateTime.Now},,,,,");
            if (device.FMACoverages?.Count > 0)
            {
                // One comma per coverage keeps the following label aligned; three coverages add
                // "FMACoverages,,,".
                sb.Append("FMACoverages" + new string(',', device.FMACoverages.Count));
            }

            if (device.FMAMeters?.Count > 0)
            {
                sb.Append("FMAMeters" + new string(',', device.FMAMeters.Count));
            }

            // Five columns per supply, so two supplies add ten commas after the label.
            if (device.FMASupplies?.Count > 0)
            {
                sb.Append("FMASupplies");

                // 5 columns per supply
                sb.Append(',', device.FMASupplies.Count * 5);
            }

            // Ten columns per alert, matching the ten fields written for each alert below.
            if (device.FMAAlertEntries?.Count > 0)
            {
                sb.Append("FMAAlertEntries");
                // 10 columns per alert
                sb.Append(',', device.FMAAlertEntries.Count * 10);
            }

            sb.AppendLine();
            // This order fixes the indexes the merge reads back: MacAddress at 3, Serial number at
            // 6.
            sb.Append(
                "AssetNumber,Host name,IPAddress,MacAddress,Manufacturer,Model,Serial number,");
            if (device.FMACoverages?.Count > 0)
            {
                sb.Append(string.Join(",", device.FMACoverages.Select(c => c.Name.ToString())) +
                            ",");
            }

            if (device.FMAMeters?.Count > 0)
            {
                sb.Append(string.Join(",", device.FMAMeters.Select(meter => meter.Name.ToString())) +
                          ",");
            }

            if (device.FMASupplies?.Count > 0)
            {
                // The same five names repeat for every supply; only the section line shows where
                // the supply group starts.
                for (int i = 0; i < device.FMASupplies.Count; i++)
                {
                    sb.Append(
                        "ConsumableType,ConsumableName,ConsumableColorant,ConsumableMaxCapacity,ConsumableLevel,");
                }
            }

            if (device.FMAAlertEntries?.Count > 0)
            {
                for (int i = 0; i < device.FMAAlertEntries.Count; i++)
                {
                    // Alert headers are numbered from 1, for example "Alert #1 AlertCode", so each
                    // alert's columns get distinct names.
                    var alertIndex = (i + 1).ToString();
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.AlertIndex))
                        .Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.Date))
                        .Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.AlertTime))
                        .Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.AlertCode))
                        .Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.AlertGroupIndex))
                        .Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.AlertGroup))
                        .Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.AlertLocation))
                        .Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex)
                        .Append(nameof(FMAAlertEntry.AlertSeverityLevel)).Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex)
                        .Append(nameof(FMAAlertEntry.AlertTrainingLevel)).Append(',');
                    sb.AppendFormat("Alert #{0} ", alertIndex).Append(nameof(FMAAlertEntry.AlertDescription))
                        .Append(',');
                }
            }

            sb.AppendLine();

            // In secure mode, IP address and host name are replaced by protected values. MAC and
            // serial number are written as they are, which later merges rely on to match rows.
            var ipAddres = IsSecureMode
                ? SensitiveValuesProtection.GetProtectedValue(device.IPAddress)
                : device.IPAddress;
            var name = IsSecureMode
                ? SensitiveValuesProtection.GetProtectedValue(device.HostName)
                : device.HostName;
            sb.Append(device.AssetNumber + "," + name + "," + ipAddres + "," +
                                     device.MacAddress + "," + device.Manufacturer + "," + device.Model + "," +
                                     device.SerialNumber + ",");
            if (device.FMACoverages?.Count > 0)
            {
                sb.Append(string.Join(",", device.FMACoverages.Select(c => c.Value)) + ",");
            }

            if (device.FMAMeters?.Count > 0)
            {
                sb.Append(string.Join(",", device.FMAMeters.Select(meter => meter.Value)) + ",");
            }

            if (device.FMASupplies?.Count > 0)
            {
                foreach (var supply in device.FMASupplies)
                {
                    // The consumable name is wrapped in quotes; the other supply fields are
                    // written raw.
                    sb.Append(
                        $"{supply.ConsumableType},\"{supply.ConsumableName}\",{supply.ConsumableColorant},{supply.ConsumableMaxCapacity},{supply.ConsumableLevel},");
                }
            }

            if (device.FMAAlertEntries?.Count > 0)
            {
                foreach (var alert in device.FMAAlertEntries)
                {
                    // Written in the same order as the alert headers, one value per column.
                    sb.Append(alert.AlertIndex).Append(',');
                    sb.Append(alert.Date).Append(',');
                    sb.Append(alert.AlertTime).Append(',');
                    sb.Append(alert.AlertCode).Append(',');
                    sb.Append(alert.AlertGroupIndex).Append(',');
                    sb.Append(alert.AlertGroup).Append(',');
                    sb.Append(alert.AlertLocation).Append(',');
                    sb.Append(alert.AlertSeverityLevel).Append(',');
                    sb.Append(alert.AlertTrainingLevel).Append(',');
                    sb.Append(alert.AlertDescription).Append(',');
                }
            }

            // No trailing newline here; the caller's WriteLine ends the values line.
            return sb.ToString();
        }

        /// <summary>
        /// Turns the assembly's CodeBase URI into a local directory, unescaping characters such as
        /// %20. The relative log path then resolves against the assembly location rather than the
        /// working directory.
        /// </summary>
        private static string AssemblyDirectory
        {
            get
            {
                var codeBase = typeof(FmaLogger).GetTypeInfo().Assembly.CodeBase;
                var uri = new UriBuilder(codeBase);
                var path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }
    }
}
