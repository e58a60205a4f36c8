namespace OBROVIK.Utility.FileStorage.Models
{
    /// <summary>
    /// Result of storing a file: the identifier under which it can be retrieved.
    /// </summary>
    public class StoreFileResult
    {
        public string UniqueFileIdentifier { get; set; }
    }
}
