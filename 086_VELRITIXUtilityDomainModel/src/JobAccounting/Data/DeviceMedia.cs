/*
 * Names one media slot by ID, paper size and media type, all strings.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Data
{
    public class DeviceMedia
    {
        public string MediaID;

        public string PaperSize;

        public string MediaType;
    }
}
