using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Identity.Abstract;
using OBROVIK.Analytics.DataSender.Identity.Model;
using OBROVIK.Analytics.DataSender.Senders;
using OBROVIK.Analytics.DataSender.Senders.Abstract;
using OBROVIK.DataAccess.Data.System;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VELRITIX.Analytics.DataSender.Senders
{
    /// <summary>
    /// Factory for data senders
    /// </summary>
    public class DataSenderFactory : IDataSenderFactory
    {
        /// <summary>
        /// The server identity provider
        /// </summary>
        private IIdentityProvider _serverIdentityProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSenderFactory"/> class.
        /// </summary>
        /// <param name="serverIdentityProvider">The server identity provider.</param>
        /// <exception cref="ArgumentNullException">serverIdentityProvider</exception>
        public DataSenderFactory(IIdentityProvider serverIdentityProvider)
        {
            // The identity provider is required because every sender built here is keyed by the
            // instance id and tracking id it supplies.
            if (serverIdentityProvider == null)
            {
                throw new ArgumentNullException(nameof(serverIdentityProvider));
            }

            _serverIdentityProvider = serverIdentityProvider;
        }

        /// <summary>
        /// Creates a data sender of the specified type.
        /// </summary>
        /// <param name="senderAfinityMask">The sender afinity mask.</param>
        /// <returns>
        /// A data sender for the specified type.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// Thrown if the identity information is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Throws if the data sender is not supported/not known
        /// </exception>
        public IDataSender CreateDataSender(SenderAffinityMask senderAfinityMask)
        {
            // Identity is read before the mask is checked, so a missing identity raises
            // InvalidOperationException even when the requested mask would be unsupported.
            IdentityInfo identityInfo = _serverIdentityProvider.GetIdentityInformation();

            if (identityInfo == null)
            {
                throw new InvalidOperationException("The application identity information is not specified.");
            }

            // Only the GoogleAnalytics bit is tested. Other bits set alongside it are ignored, and
            // a mask without it falls through to the ArgumentOutOfRangeException below.
            if ((senderAfinityMask & SenderAffinityMask.GoogleAnalytics) == SenderAffinityMask.GoogleAnalytics)
            {
                List<IDataModelConverter> converters = new List<IDataModelConverter>();

                // Converters are found by scanning this factory's own assembly for concrete
                // IDataModelConverter types. A new converter is picked up just by being declared
                // there, with no registration step. The composite is excluded because it wraps the
                // others and is built separately from the collected list.
                foreach (var type in typeof(DataSenderFactory).GetTypeInfo().Assembly.GetTypes()
                    .Where(t => { var info = t.GetTypeInfo(); return info.ImplementedInterfaces.Contains(typeof(IDataModelConverter)) && !info.IsAbstract && t != typeof(CompositeDataModelConverter); }))
                {
                    // Activator.CreateInstance needs a parameterless constructor. Any type that
                    // cannot be constructed this way is left out of the list and does not stop the
                    // remaining converters from loading.
                    try
                    {
                        var converter = (IDataModelConverter)Activator.CreateInstance(type);

                        converters.Add(converter);
                    }
                    catch (Exception)
                    {

                    }
                }

                // The composite receives every converter found, and the sender uses it as its
                // single converter.
                CompositeDataModelConverter converter2 = new CompositeDataModelConverter(converters);
                var dataAccess = new SystemDataAccess();

                // A new SystemDataAccess is created for each sender, so senders do not share a
                // data access instance.
                return new GoogleAnalyticsDataSender(identityInfo.InstanceId, identityInfo.GATrackingId, converter2, dataAccess, identityInfo.CollectUri);
            }

            throw new ArgumentOutOfRangeException("Requested unsupported data sender");
        }
    }
}
