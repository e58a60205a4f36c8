namespace OBROVIK.Utility.Common.Email.Abstract
{
    /// <summary>
    /// Gives the texts of one language by their resource key.
    /// </summary>
    public interface ILanguageLocalizer
    {
        /// <summary>
        /// Returns the text of the resource key in this localizer's language.
        /// </summary>
        string Localize(string resourceKey);
    }
}
