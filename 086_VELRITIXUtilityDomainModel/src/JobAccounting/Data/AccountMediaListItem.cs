/*
 * Pairs an integer media type with a name. The parameterless constructor leaves the type 0 and the
 * name null.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Data
{
    public class AccountMediaListItem
    {
        public AccountMediaListItem()
        {

        }

        public AccountMediaListItem(int mediaType, string mediaName)
        {
            MediaType = mediaType;
            MediaName = mediaName;
        }
        public int MediaType { get; set; }

        public string MediaName { get; set; }
    }
}
