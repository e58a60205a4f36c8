/*
 * Per-feature paging preference: how many items a page shows and which feature the setting applies
 * to. The two GetDefaulSettings overloads build the usual starting value of 15 items per page.
 * They differ only in the feature type they set on it.
 */
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SystemConfiguration
{
    [DataContract(Name = "pageSettings")]
    public class PageSettings
    {
        private AmountItemsPerPage amountOfItems;
        private ItemsPerPageFeatureType featureType;

        /// <summary>
        /// Leaves both enums at their zero value, which need not be ItemsPerPage_15, so callers who
        /// want the defaults should go through GetDefaulSettings.
        /// </summary>
        public PageSettings()
        {

        }

        [DataMember(Name = "amountOfItems")]
        public AmountItemsPerPage AmountOfItems
        {
            get
            {
                return this.amountOfItems;
            }
            set
            {
                this.amountOfItems = value;
            }
        }

        [DataMember(Name = "featureType")]
        public ItemsPerPageFeatureType FeatureType
        {
            get
            {
                return this.featureType;
            }
            set
            {
                this.featureType = value;
            }
        }

        public static PageSettings GetDefaulSettings()
        {
            return new PageSettings()
            {
                AmountOfItems = AmountItemsPerPage.ItemsPerPage_15,
                FeatureType = ItemsPerPageFeatureType.None
            };
        }

        /// <summary>
        /// For example, GetDefaulSettings(ItemsPerPageFeatureType.None) yields the same values as
        /// the parameterless overload.
        /// </summary>
        public static PageSettings GetDefaulSettings(ItemsPerPageFeatureType featureType)
        {
            return new PageSettings()
            {
                AmountOfItems = AmountItemsPerPage.ItemsPerPage_15,
                FeatureType = featureType
            };
        }
    }
}
