using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract
{
    /// <summary>
    /// Class <tt>TrackedPropertiesExtractor</tt>.<p />
    /// The base class for extracting tracked device properties from device model objects
    /// </summary>
    /// <typeparam name="TObject">the type of device model object</typeparam>
    public abstract class TrackedPropertiesExtractor<TObject>
    {
        /// <summary>
        /// Get tracked dictionary for specific model object.
        /// value (delegate) --- function that extracts value for correspondent property from model object
        /// </summary>
        protected abstract IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract();

        /// <summary>
        /// Extract changed device properties between two device model objects
        /// </summary>
        /// <param name="oldModelObject">old device model object</param>
        /// <param name="newModelObject">new device model object</param>
        /// <returns>collection of device properties changed between two device model objects</returns>
        public IEnumerable<PropertyChangedInfo> ExtractChangedProperties(TObject oldModelObject, TObject newModelObject)
        {
            // The factory is fetched once per call through a virtual method so a subclass can
            // supply another one.
            ITrackedPropertyDescriptorFactory factory = GetTrackedPropertyDescriptorFactory();

            // This is an iterator, so nothing is compared until the caller enumerates, and a new
            // timestamp is taken for each change reported.
            foreach (var extractableProperty in GetTrackedPropertiesCanExtract())
            {
                TrackedProperty deviceProperty = extractableProperty.Key;
                PropertyValueExtractor getFromModel = extractableProperty.Value;

                // Properties without exactly one descriptor are silently skipped rather than
                // causing GetPropertyDescriptor to throw.
                if (!factory.IsDescriptorDefined(deviceProperty))
                    continue;

                object oldValue = null;
                object newValue = null;

                // A null snapshot yields null for every property, so a first poll with no previous
                // snapshot compares against null.
                if (oldModelObject != null)
                    oldValue = getFromModel(oldModelObject);

                if (newModelObject != null)
                    newValue = getFromModel(newModelObject);

                // A null new value never reports a change, so a property that disappears between
                // polls stays silent.
                if (newValue != null)
                {
                    TrackedPropertyDescriptor descriptor = factory.GetPropertyDescriptor(deviceProperty);
                    // If values are different            
                    if (descriptor.Compare(oldValue, newValue) != 0)
                    {
                        // The old value may still be null here; ConstructPropertyChangedInfo turns
                        // a null old string into an empty string.
                        yield return ConstructPropertyChangedInfo(deviceProperty, descriptor.ConvertToString(oldValue), descriptor.ConvertToString(newValue));
                    }
                }
            }
        }

        /// <summary>
        /// NewValue is stored as given, while a null OldValue becomes String.Empty.
        /// </summary>
        protected virtual PropertyChangedInfo ConstructPropertyChangedInfo(TrackedProperty trackedProperty, string oldValue, string newValue)
        {
            return new PropertyChangedInfo
                   {
                       NewValue = newValue,
                       OldValue = oldValue ?? String.Empty,
                       Property = trackedProperty,
                       Timestamp = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow),
                   };
        }

        /// <summary>
        /// Internal and virtual so the descriptor lookup can be replaced within the assembly.
        /// </summary>
        internal virtual ITrackedPropertyDescriptorFactory GetTrackedPropertyDescriptorFactory()
        {
            return new TrackedPropertyDescriptorFactory();
        }

        // define delegate for extification value from model object
        protected delegate object PropertyValueExtractor(TObject modelObject);
    }
}
