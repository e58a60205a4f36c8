/*
 * Pairs a copier with its localized display name. The two constants name these properties for
 * binding through FeatureSourceItem.
 */
namespace MSTE.MultisetTemplateEditorUtilites
{
    using Fenvevo.Device.Applications.CommonMultiSet.Copiers;

    public class FeatureValue
    {
        public const string DisplayProperty = "Display";
        public const string ValueProperty = "Value";

        private string display;
        /// <summary>
        /// Holds a reference to the copier object itself, so destination changes made through it
        /// are seen by every holder.
        /// </summary>
        private IMultiSetCopier value;

        public FeatureValue(string display, IMultiSetCopier value)
        {
            this.display = display;
            this.value = value;
        }

        public string Display
        {
            get { return this.display; }
        }

        public IMultiSetCopier Value
        {
            get { return this.value; }
        }
    }
}
