/*
 * Tallies an import run: imported, skipped and total counts for devices and users, SMTP and
 * security flags, and a set of imported device IDs that stays null until assigned.
 */
namespace VELRITIX.Utility.DomainModel.ImportMinezo
{
    using System.Collections.Generic;

    public class ImportResult
    {
        public int DevicesImported { get; set; }

        public int DevicesSkipped { get; set; }

        public int DevicesTotal { get; set; }

        public int UsersImported { get; set; }

        public int UsersSkipped { get; set; }

        public int UsersTotal { get; set; }

        public bool SmtpImported { get; set; }

        public bool SecurityImported { get; set; }

        public HashSet<string> ImportedDevicesIds { get; set; }
    }
}
