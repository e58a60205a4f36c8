/*
 * Converts media type grid rows into controller properties. The media type property is a list of
 * [slot, weight code] pairs. When at least one row has a special feed column, a second property
 * holds [slot, On/Off] pairs.
 */
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    internal class MediaTypesWeightDuplexGridConverter : IGridSettingsConverter
	{
		public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.MediaTypesWeightDuplex;

		public IEnumerable<int> DeviceControllerPropertyIds
		{
			get
			{
				yield return MediaAttributeIds.MediaType;
				yield return MediaAttributeIds.SpecialFeed;
			}
		}

		/// <summary>
		/// Maps weight labels to device codes by exact, case-sensitive match; for example, "Heavy
		/// 1" becomes 24.
		/// </summary>
		private static readonly Dictionary<string, int> dictFenvevoToStr = new Dictionary<string, int>
		{
			{"Light", 20 },
			{"Normal 1", 21 },
			{"Normal 2", 22 },
			{"Normal 3", 23 },
			{"Heavy 1", 24 },
			{"Heavy 2", 25 },
			{"Heavy 3", 26 },
			{"Heavy 4", 27 },
			{"Heavy 5", 28 },
			{"Extra Heavy", 29 },
		};

		public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
		{
			var items = settings.Value as IEnumerable<DeviceSettingsValues>;
			if (items == null || !items.Any())
				return null;

			var properties = new Dictionary<int, object>();
			var mediaPropertyValues = new ArrayList();
			var specialFeedPropertyValues = new ArrayList();
			foreach (var item in items)
			{
				var mediaType = new ArrayList(2);
				// The slot and type cells are read without `ContainsKey`, so every row must have
				// both. A missing key, or a label not in the table, throws `KeyNotFoundException`,
				// and a null label throws `ArgumentNullException`.
				var mediaTypeSlot = item[MediaAttributeIds.MediaSlot];
				var mediaCategory = item[MediaAttributeIds.MediaType] as string;
				var mediaCategoryValue = dictFenvevoToStr[mediaCategory];

				mediaType.Add(mediaTypeSlot);
				mediaType.Add(mediaCategoryValue);
				mediaPropertyValues.Add(mediaType);

				if (item.ContainsKey(MediaAttributeIds.SpecialFeed))
				{
					var specialFeed = new ArrayList(2);
					specialFeed.Add(mediaTypeSlot);
					// Only the exact text "Enable" maps to On; any other value, including null,
					// maps to Off.
					specialFeed.Add((item[MediaAttributeIds.SpecialFeed] as string) == "Enable"
						? Constants.DeviceSettings.On
						: Constants.DeviceSettings.Off);
					specialFeedPropertyValues.Add(specialFeed);
				}
			}
			properties.Add(MediaAttributeIds.MediaType, mediaPropertyValues);
			// The special feed key is added only when at least one row had that column, so callers
			// receive either one key or two.
			if (specialFeedPropertyValues.Count > 0)
				properties.Add(MediaAttributeIds.SpecialFeed, specialFeedPropertyValues);

			return properties;
		}
	}
}
