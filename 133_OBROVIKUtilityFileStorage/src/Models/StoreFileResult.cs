namespace OBROVIK.Utility.FileStorage.Models
{
    /// <summary>
    /// Result of storing a file: the identifier under which it can be retrieved and its name.
    /// </summary>
    public class StoreFileResult
    {
        public string UniqueFileIdentifier { get; set; }

        public string FriendlyFileName { get; set; }
    }
}
