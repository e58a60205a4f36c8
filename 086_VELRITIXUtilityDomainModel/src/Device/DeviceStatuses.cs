/*
 * Converts device states between their display strings and the DeviceStatus enum, in both
 * directions, and names the subset of states counted as errors. Both Map overloads cover the same
 * thirteen constants, so any of these strings passed to Map(string) and then to Map(DeviceStatus)
 * comes back unchanged. Any value outside that set throws ArgumentException instead of falling
 * back to a default.
 */
using System;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device
{
    public static class DeviceStatuses
    {
        public const string PaperJam = "Paper Jam";
        public const string CoverOpen = "Cover Open";
        public const string AddToner = "Add Toner";
        public const string AddPaper = "Add Paper";
        public const string Offline = "Offline";
        public const string NeedsAttention = "Needs Attention";
        public const string LowToner = "Low Toner";
        public const string LowPaper = "Low Paper";
        public const string Ready = "Ready";
        public const string Printing = "Printing";
        /// <summary>
        /// This is the only text not in title case, so incoming text must use exactly "Call for
        /// service" to map to CallForService.
        /// </summary>
        public const string CallForService = "Call for service";
        public const string AnyError = "Any Error";
        public const string NotConnected = "Not Connected";

        /// <summary>
        /// Strings are matched exactly and case-sensitively, so "paper jam" or "Paper Jam " throws.
        /// A null string matches no case, reaches the default branch and throws with the message
        /// "Invalid status: ".
        /// </summary>
        public static DeviceStatus Map(string status)
        {
            switch (status)
            {
                case PaperJam: return DeviceStatus.PaperJam;
                case CoverOpen: return DeviceStatus.CoverOpen;
                case AddToner: return DeviceStatus.AddToner;
                case AddPaper: return DeviceStatus.AddPaper;
                case Offline: return DeviceStatus.Offline;
                case NeedsAttention: return DeviceStatus.NeedsAttention;
                case LowToner: return DeviceStatus.LowToner;
                case LowPaper: return DeviceStatus.LowPaper;
                case Ready: return DeviceStatus.Ready;
                case Printing: return DeviceStatus.Printing;
                case CallForService: return DeviceStatus.CallForService;
                case AnyError: return DeviceStatus.AnyError;
                case NotConnected: return DeviceStatus.NotConnected;
                default:
                    throw new ArgumentException("Invalid status: " + status);
            }
        }

        /// <summary>
        /// Any enum value without a case here throws, including an integer cast to DeviceStatus
        /// that has no matching case; the message then shows the enum name or the raw number.
        /// </summary>
        public static string Map(DeviceStatus status)
        {
            switch (status)
            {
                case DeviceStatus.PaperJam:
                    return PaperJam;
                case DeviceStatus.CoverOpen:
                    return CoverOpen;
                case DeviceStatus.AddToner:
                    return AddToner;
                case DeviceStatus.AddPaper:
                    return AddPaper;
                case DeviceStatus.Offline:
                    return Offline;
                case DeviceStatus.NeedsAttention:
                    return NeedsAttention;
                case DeviceStatus.LowToner:
                    return LowToner;
                case DeviceStatus.LowPaper:
                    return LowPaper;
                case DeviceStatus.Ready:
                    return Ready;
                case DeviceStatus.Printing:
                    return Printing;
                case DeviceStatus.CallForService:
                    return CallForService;
                case DeviceStatus.AnyError:
                    return AnyError;
                case DeviceStatus.NotConnected:
                    return NotConnected;
                default:
                    throw new ArgumentException("Invalid status: " + status);
            }
        }

        /// <summary>
        /// Six statuses make up the error set, PaperJam through NeedsAttention. LowToner, LowPaper,
        /// Ready, Printing, CallForService, AnyError and NotConnected are outside it, so only
        /// membership in this array separates errors from warnings and normal states.
        /// </summary>
        public static DeviceStatus[] ErrorDeviceStatuses = new DeviceStatus[] {
                                                                                  DeviceStatus.PaperJam,
                                                                                  DeviceStatus.CoverOpen,
                                                                                  DeviceStatus.AddToner,
                                                                                  DeviceStatus.AddPaper,
                                                                                  DeviceStatus.Offline,
                                                                                  DeviceStatus.NeedsAttention
                                                                              };
    }
}
