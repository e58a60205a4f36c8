/*
 * Keeps the available paper sizes and media types as two string lists, both starting empty.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Data
{
    using System.Collections.Generic;

    public class DeviceMediaList
    {
        public List<string> PaperSizes = new List<string>();

        public List<string> MediaTypes = new List<string>();
    }
}
