namespace OBROVIK.Utility.Common.Attributes
{
    /// <summary>
    /// Names device properties (such as "P-5500") that an operator class reads or writes, in
    /// pairs; a class can carry several pairs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class PropDescriptionAttribute : Attribute
    {
        public PropDescriptionAttribute(string propertyId, string relatedPropertyId)
        {
            PropertyId = propertyId;
            RelatedPropertyId = relatedPropertyId;
        }

        public string PropertyId { get; private set; }

        public string RelatedPropertyId { get; private set; }
    }
}
