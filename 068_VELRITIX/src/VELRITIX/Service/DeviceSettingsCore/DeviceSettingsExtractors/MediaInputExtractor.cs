/*
 * Turns a batch of device property results, keyed by numeric id, into a list of media input
 * records. The vector stored under id 5400 drives the output, with one record per element. The
 * vectors under the other four ids are read at the same index to fill size, type, level and
 * capacity. When sub-units are supplied, each name is replaced by the Name of a sub-unit whose
 * Category equals it. PropertyMatchCounts is shared across the loop, so the Nth input with a given
 * name takes the Nth matching unit.
 */
namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using VELRITIX.AccessDevice.DeviceController;
    using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
    using VELRITIX.Utility.DomainModel.Device;

    using Microsoft.Extensions.Logging;

    using OBROVIK.Utility.DomainModel.FeatureSupport;
    using OBROVIK.Utility.FeatureSupport;
    using OBROVIK.Utility.Ioc;

    /// <summary>
    /// The media input extractor.
    /// </summary>
    public class MediaInputExtractor : ParallelPropertiesExtractor<List<DeviceMediaInput>>
    {
        /// <summary>
        /// These five ids are the only ones ExtractProperties reads, and PropertiesToExtract
        /// returns this same set, so any id added here also needs a matching read below.
        /// </summary>
        private static readonly HashSet<int> PropertyIds = new HashSet<int>
                                                               {
                                                                   5400, 5426, 60342, 5404, 5403
                                                               };

        private readonly Lazy<ILogger<MediaInputExtractor>> log = IoC.Instance().GetLazy<ILogger<MediaInputExtractor>>();

        private readonly Lazy<IFeatureStateProvider> featureStateProvider =
            IoC.Instance().GetLazy<IFeatureStateProvider>();

        /// <summary>
        /// Counts how many inputs with a given name have been mapped so far, so repeated names walk
        /// through the matching units in order. It is cleared at the start of each extraction.
        /// </summary>
        private readonly Dictionary<string, int> PropertyMatchCounts = new Dictionary<string, int>();

        /// <summary>
        /// May be null when the constructor's optional argument is omitted; names then pass through
        /// GedMediaNameByCategory unchanged.
        /// </summary>
        private List<DeviceOptionUnit> subunits;

        private ILogger<MediaInputExtractor> Logger => this.log.Value;

        private bool IsUseNewFeatures => this.featureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.Lto;

        /// <summary>
        /// Gets or sets the sub units.
        /// </summary>
        public List<DeviceOptionUnit> SubUnits
        {
            get
            {
                return this.subunits;
            }

            set
            {
                this.subunits = value;
            }
        }

        /// <summary>
        /// Gets the properties to extract.
        /// </summary>
        public override HashSet<int> PropertiesToExtract
        {
            get
            {
                return PropertyIds;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaInputExtractor"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="ip">
        /// The ip.
        /// </param>
        /// <param name="subUnits">
        /// The sub Units.
        /// </param>
        public MediaInputExtractor(IDeviceController controller, string ip, List<DeviceOptionUnit> subUnits = null)
            : base(controller, ip)
        {
            // A null list is accepted and switches off the renaming by sub-unit category.
            this.SubUnits = subUnits;
        }

        /// <summary>
        /// Extract properties
        /// </summary>
        /// <param name="hashResult">
        /// The hash Result.
        /// </param>
        /// <returns>
        /// The List<see cref="DeviceMediaInput"/>.
        /// </returns>
        public override List<DeviceMediaInput> ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            this.Logger.LogDebug("Start extract media inputs. Ip - {0}", this.ip);
            // Must run before the loop, because a count left over from an earlier call would start
            // a repeated name at a later position and shift every input to the wrong unit.
            this.PropertyMatchCounts.Clear();
            var deviceMediaInput = new List<DeviceMediaInput>();
            try
            {
                // TryGetValue leaves the variable null when the id is absent, which is why each
                // use below checks for null first.
                hashResult.TryGetValue(5400, out var mediaNameResult);
                hashResult.TryGetValue(5426, out var mediaSizeResult);
                hashResult.TryGetValue(60342, out var mediaTypeResult);
                hashResult.TryGetValue(5404, out var mediaCapacityResult);
                hashResult.TryGetValue(5403, out var mediaLevelResult);
                // Returns null, not an empty list, when the name vector is missing, so size or
                // type data on their own produce nothing and callers must handle null.
                if (mediaNameResult == null || mediaNameResult.VectorValue == null)
                {
                    return null;
                }

                // The length of the name vector alone sets the record count, and each other vector
                // is indexed by the same i, so equal positions describe the same input.
                for (var i = 0; i < mediaNameResult.VectorValue.Count; i++)
                {
                    var mediaInput = new DeviceMediaInput();

                    var tempMediaName = mediaNameResult.VectorValue[i] as string;
                    this.Logger.LogDebug("ExtractProperties. Ip - {0}, MediaName - {1}", this.ip, tempMediaName);
                    mediaInput.MediaName = this.GedMediaNameByCategory(tempMediaName);
                    this.Logger.LogDebug("ExtractProperties. Ip - {0}, Correct MediaName - {1}", this.ip, mediaInput.MediaName);

                    // A missing, error or too-short vector gives an empty string; for example,
                    // three names with a two-element size vector leave the third input's MediaSize
                    // as "".
                    if (mediaSizeResult == null || mediaSizeResult is ErrorResult || mediaSizeResult.VectorValue == null || i >= mediaSizeResult.VectorValue.Count)
                    {
                        mediaInput.MediaSize = string.Empty;
                    }
                    else
                    {
                        mediaInput.MediaSize = mediaSizeResult.VectorValue[i].ToString();
                    }

                    if (mediaTypeResult == null || mediaTypeResult is ErrorResult || mediaTypeResult.VectorValue == null || i >= mediaTypeResult.VectorValue.Count)
                    {
                        mediaInput.MediaType = string.Empty;
                    }
                    else
                    {
                        mediaInput.MediaType = mediaTypeResult.VectorValue[i].ToString();
                    }

                    // Level and capacity are only assigned when a value exists at this index, so
                    // otherwise they keep whatever a new DeviceMediaInput holds.
                    if (mediaLevelResult != null && !(mediaLevelResult is ErrorResult) && mediaLevelResult.VectorValue != null && i < mediaLevelResult.VectorValue.Count)
                    {
                        mediaInput.MediaLevel = Convert.ToInt32(mediaLevelResult.VectorValue[i]);
                    }

                    if (mediaCapacityResult != null && !(mediaCapacityResult is ErrorResult) && mediaCapacityResult.VectorValue != null && i < mediaCapacityResult.VectorValue.Count)
                    {
                        mediaInput.MediaCapacity = Convert.ToInt32(mediaCapacityResult.VectorValue[i]);
                    }

                    deviceMediaInput.Add(mediaInput);
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those from Convert.ToInt32, are logged with the ip and
                // rethrown, and the partly built list is discarded.
                this.Logger.LogError($"{nameof(ExtractProperties)}() ip={this.ip}, occurred error = {ex}");
                throw;
            }

            this.Logger.LogDebug("Finished extract media inputs. Ip - {0}", this.ip);
            return deviceMediaInput;
        }

        /// <summary>
        /// Filters SubUnits by Category equal to the input name, picks a position from the per-name
        /// counter, and returns that unit's Name, falling back to the input when there is no unit
        /// at that position.
        /// </summary>
        private string GedMediaNameByCategory(string sourceValue)
        {
            if (SubUnits == null)
            {
                return sourceValue;
            }

            var units = this.SubUnits.Where(i => i.Category == sourceValue);
            // Materialises the filter once, so Any, Length and the indexing below do not rerun the
            // Where query.
            var deviceOptionUnits = units as DeviceOptionUnit[] ?? units.ToArray();
            if (deviceOptionUnits.Any())
            {
                var valuePosition = 0;
                if (PropertyMatchCounts.ContainsKey(sourceValue))
                {
                    // The first occurrence uses position 0 and each later one the next position.
                    // For example, three inputs named alike with two matching units give positions
                    // 0, 1, 2; the third has no unit left and keeps its name.
                    PropertyMatchCounts[sourceValue] = valuePosition = PropertyMatchCounts[sourceValue] + 1;
                }
                else
                {
                    PropertyMatchCounts.Add(sourceValue, valuePosition);
                }

                return valuePosition < deviceOptionUnits.Length ? deviceOptionUnits.ToArray()[valuePosition].Name : sourceValue;
            }

            // With no matching unit the counter is left untouched, so a name that never matches is
            // not counted.
            return sourceValue;
        }
    }
}
