namespace OBROVIK.Utility.DomainModel.Attributes
{
    /// <summary>
    /// LocalizationKeyAttribute.
    /// </summary>
    public class LocalizationKeyAttribute : System.Attribute
    {
    }
}
