/*
 * Carries the feature list built by FillFeatureList, together with the names of the FeatureValue
 * properties a bound list control should show and return.
 */
namespace MSTE.MultisetTemplateEditorUtilites
{
    using System.Collections.Generic;

    public class FeatureSourceItem
    {
        private List<FeatureValue> dataSource;
        private string displayProperty;
        /// <summary>
        /// Holds "Value", so the selected item yields its copier.
        /// </summary>
        private string valueProperty;

        public List<FeatureValue> DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        public string DisplayProperty
        {
            get { return displayProperty; }
            set { displayProperty = value; }
        }

        public string ValueProperty
        {
            get { return valueProperty; }
            set { valueProperty = value; }
        }
    }
}
