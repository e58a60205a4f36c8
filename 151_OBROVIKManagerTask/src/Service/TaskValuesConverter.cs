/*
 * Expands operation targets into a flat list in which every device set (a view, a list of serial
 * numbers or a list of device ids) becomes one Device target per device id, while other targets
 * pass through unchanged. GetDeviceIds builds on ExpandTargets and keeps only the non-empty ids of
 * the device-type targets. Views are resolved through IViewService and serial numbers through
 * IDeviceDataAccess, both taken from the global IoC container when they are needed. If one
 * target's lookup fails, that failure is logged and the target yields no devices, and the other
 * targets still expand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.View.Services;

namespace OBROVIK.Manager.Task.Service
{
    /// <summary>
    /// <see cref="ITaskValuesConverter"/> reading views through the view service and serial
    /// numbers through the device data access.
    /// </summary>
    public class TaskValuesConverter : ITaskValuesConverter
    {
        /// <summary>
        /// A target value may mix both separators: "3; 5,7" splits into "3", "5" and "7", with
        /// entries trimmed and empty entries dropped.
        /// </summary>
        private static readonly char[] Separators = { ',', ';' };

        /// <summary>
        /// May be null; ToDeviceIds logs through it with the null-conditional operator.
        /// </summary>
        private readonly ILogger<ITaskValuesConverter> logger;

        public TaskValuesConverter(ILogger<ITaskValuesConverter> logger)
        {
            this.logger = logger;
        }

        /// <inheritdoc />
        public List<OperationTarget> ExpandTargets(IEnumerable<OperationTarget> targets)
        {
            // A null input gives an empty list, never null; a duplicate (type, value) pair keeps
            // its first occurrence and that occurrence's position.
            var result = new List<OperationTarget>();
            if (targets == null)
                return result;

            // Null entries in the sequence are skipped rather than throwing.
            foreach (var target in targets.Where(t => t != null))
            {
                // "Devices" with no value names no device but the whole system (a data cleanup),
                // so it stays one target.
                if (IsDeviceSet(target.TargetType) && !(target.TargetType == TargetType.Devices && string.IsNullOrEmpty(target.Target)))
                {
                    // Each resolved id becomes its own Device target: a Devices target with value
                    // "a,b" yields Device "a" and Device "b".
                    result.AddRange(ToDeviceIds(target).Select(id => new OperationTarget { Target = id, TargetType = TargetType.Device }));
                }
                else
                {
                    // Single-device types, every type outside IsDeviceSet and the empty Devices
                    // target are added as the same object.
                    result.Add(target);
                }
            }

            // A device named by several targets runs the operations once.
            return result
                .GroupBy(t => (t.TargetType, t.Target))
                .Select(g => g.First())
                .ToList();
        }

        /// <inheritdoc />
        public List<string> GetDeviceIds(IEnumerable<OperationTarget> targets)
        {
            // After expansion, a Devices target can only be the empty whole-system one, and its
            // empty id is filtered out, so it adds no id; Distinct merges the same id named under
            // two types, such as Device "d1" and FixedDevice "d1".
            return ExpandTargets(targets)
                .Where(t => IsDevice(t.TargetType))
                .Select(t => t.Target)
                .Where(id => !string.IsNullOrEmpty(id))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Types whose Target value is a single device id once ExpandTargets has run.
        /// </summary>
        private static bool IsDevice(TargetType type)
        {
            return type == TargetType.Device || type == TargetType.DEVICE || type == TargetType.FixedDevice
                || type == TargetType.Devices;
        }

        /// <summary>
        /// Types that ToDeviceIds resolves to a list of ids; Devices is in both sets because its
        /// value is already a list of ids.
        /// </summary>
        private static bool IsDeviceSet(TargetType type)
        {
            return type == TargetType.View || type == TargetType.DeviceView || type == TargetType.SerialNumbers
                || type == TargetType.Serial || type == TargetType.Devices;
        }

        private IEnumerable<string> ToDeviceIds(OperationTarget target)
        {
            // A null Target is treated as empty, so it yields no values and no lookup results.
            var values = (target.Target ?? string.Empty)
                .Split(Separators, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            // The view branch calls ToList inside the try, so exceptions from IoC resolution or
            // from the lookups are caught here and not later when the caller enumerates.
            try
            {
                switch (target.TargetType)
                {
                    case TargetType.View:
                    case TargetType.DeviceView:
                        var viewService = IoC.Instance().Get<IViewService>();
                        // Values that do not parse as int are dropped silently, and a view that
                        // returns null adds nothing: "12,x,15" reads views 12 and 15 only.
                        return values
                            .Select(v => int.TryParse(v, out var viewId) ? viewId : (int?)null)
                            .Where(v => v.HasValue)
                            .SelectMany(v => viewService.GetViewDeviceIds(v.Value) ?? Enumerable.Empty<string>())
                            .ToList();
                    case TargetType.SerialNumbers:
                    case TargetType.Serial:
                        // Serial numbers that are not found are simply absent from the result, and
                        // a null result gives an empty list.
                        var found = IoC.Instance().Get<IDeviceDataAccess>().SelectDeviceIds(values);
                        // SelectDeviceIds maps serial number to device id.
                        return found?.Values.ToList() ?? new List<string>();
                    default:
                        // For Devices, the split values are themselves the device ids.
                        return values;
                }
            }
            catch (Exception ex)
            {
                // A failed lookup empties only this target, so one unreadable view or serial list
                // does not stop the whole expansion.
                logger?.LogWarning(ex, "ToDeviceIds(): the devices of target {0} ({1}) could not be read.",
                    target.Target, target.TargetType);
                return Enumerable.Empty<string>();
            }
        }
    }
}
