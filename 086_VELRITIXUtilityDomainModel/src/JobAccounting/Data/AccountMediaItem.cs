/*
 * Describes one media entry by ID, size and type, all strings. The empty constructor leaves all
 * three null for later setting, while the other fills them in one call.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Data
{
    public class AccountMediaItem
    {
        public AccountMediaItem()
        {

        }

        public AccountMediaItem(string mediaId, string mediaSize, string mediaType)
        {
            MediaId = mediaId;
            MediaSize = mediaSize;
            MediaType = mediaType;
        }
        public string MediaId { get; set; }

        public string MediaSize { get; set; }

        public string MediaType { get; set; }
    }
}
