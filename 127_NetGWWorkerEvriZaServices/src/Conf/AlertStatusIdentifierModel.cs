/*
 * Mutable entry built by the loader and matched by the finder; GroupIndex stays null and Location
 * stays 0 when their Any flags mark a wildcard.
 */
namespace NetGW.Worker.EvriZa.Services.Conf
{
    internal class AlertStatusIdentifierModel
    {
        public bool ColorModelAlert { get; set; }
        public int SeverityLevel { get; set; }
        public int TrainingLevel { get; set; }
        public int Group { get; set; }
        public int? GroupIndex { get; set; }
        public bool AnyGroupIndex { get; set; }

        public int Location { get; set; }
        public bool AnyLocation { get; set; }
        public int Code { get; set; }
        public string StatusIdentifier { get; set; }
        public int Category { get; set; }
    }
}
