namespace OBROVIK.Utility.Resources.Enums
{
    /// <summary>
    /// What StringResourceManager answers for a key its string table does not hold.
    /// </summary>
    public enum MissingResourceBehavior
    {
        ReturnKeyName = 0,
        ReturnNull = 1
    }
}
