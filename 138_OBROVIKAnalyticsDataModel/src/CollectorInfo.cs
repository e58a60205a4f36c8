namespace OBROVIK.Analytics.DataModel
{
    /// <summary>
    /// Base of one entry of collected analytics data, tagged with its category.
    /// </summary>
    public abstract class CollectorInfo
    {
        protected CollectorInfo(DataModelType dataModelType)
        {
            DataModelType = dataModelType;
        }

        /// <summary>
        /// The category this entry belongs to; processors and senders are chosen by it.
        /// </summary>
        public DataModelType DataModelType { get; set; }
    }
}
