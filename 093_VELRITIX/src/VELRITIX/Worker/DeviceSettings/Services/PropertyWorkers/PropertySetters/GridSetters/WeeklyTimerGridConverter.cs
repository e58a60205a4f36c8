/*
 * Converts weekly timer grid rows into an array of `EnergySavingTimer` entries stored under the
 * single `EnergySavingTimer` id. Each row's day cell is upper-cased. The on and off flags are
 * compared with `Constants.DeviceSettings.On`, and the on and off times are copied as text only
 * when their columns exist.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
	internal class WeeklyTimerGridConverter : IGridSettingsConverter
	{
		public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.WeeklyTimer;

		public IEnumerable<int> DeviceControllerPropertyIds
		{
			get
			{
				yield return EnergySavingTimerItemIds.EnergySavingTimer;
			}
		}

		public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
		{
			var items = settings.Value as IEnumerable<DeviceSettingsValues>;

			if (items == null || !items.Any())
			{
				return null;
			}

			var result = new Dictionary<int, object>();
			var newItem = new List<EnergySavingTimer>();
			foreach (var item in items)
			{
				// The day column is required: a missing key throws `KeyNotFoundException`, and a
				// null or non-string cell makes `ToUpper` throw. For example, "Monday" becomes
				// "MONDAY", using the current culture.
				var energySavingTimer = new EnergySavingTimer
				{
					DayOfTheWeek = (item[EnergySavingTimerItemIds.EnergySavingTimer] as string).ToUpper()
				};

				if (item.ContainsKey(EnergySavingTimerItemIds.EnergySavingTimerOn))
				{
					// True only for the exact `On` string; an absent column leaves the default.
					energySavingTimer.OnTimerEnabled = (item[EnergySavingTimerItemIds.EnergySavingTimerOn] as string) == Constants.DeviceSettings.On;
				}

				if (item.ContainsKey(EnergySavingTimerItemIds.TimerOnTimeInStdSettingsPanel))
				{
					energySavingTimer.OnTimerTime = item[EnergySavingTimerItemIds.TimerOnTimeInStdSettingsPanel] as string;
				}

				if (item.ContainsKey(EnergySavingTimerItemIds.EnergySavingTimerOff))
				{
					energySavingTimer.OffTimerEnabled = (item[EnergySavingTimerItemIds.EnergySavingTimerOff] as string) == Constants.DeviceSettings.On;
				}

				if (item.ContainsKey(EnergySavingTimerItemIds.TimerOffTimeInStdSettingsPanel))
				{
					energySavingTimer.OffTimerTime = item[EnergySavingTimerItemIds.TimerOffTimeInStdSettingsPanel] as string;
				}

				newItem.Add(energySavingTimer);
			}

			// Stored as an array, whereas `EmailReportGridConverter` stores a `List`, so consumers
			// must expect the type per grid.
			result.Add(EnergySavingTimerItemIds.EnergySavingTimer, newItem.ToArray());
			return result;
		}
	}
}
