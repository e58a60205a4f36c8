/*
 * Read-only record of one entry from the competitor alert XML: a numeric code paired with a status
 * id, detail, category, type and sub-code. All values are set once through the constructor and
 * looked up by code in the finder.
 */
namespace NetGW.Worker.EvriZa.Services.Conf
{
    internal class AlertStatusIdentifierCompetitorModel
    {
        public AlertStatusIdentifierCompetitorModel(int code, string statusId, string detail, string category, string type, string subCode)
        {
            Code = code;
            StatusId = statusId;
            Detail = detail;
            Category = category;
            Type = type;
            SubCode = subCode;
        }

        public int Code { get; private set; }
        public string StatusId { get; private set; }
        public string Detail { get; private set; }
        public string Category { get; private set; }
        public string Type { get; private set; }
        public string SubCode { get; private set; }
    }
}
