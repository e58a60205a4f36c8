#region Using Directives

using System.Runtime.Serialization;
using System.Text;
// ReSharper disable InconsistentNaming

#endregion

namespace VELRITIX.Utility.DomainModel.Dashboard
{

    /// <summary>
    /// Device status statistic information.
    /// </summary>
    [DataContract(Name = "deviceStatusStatisticInformation")]
    public sealed class DeviceStatusStatisticInformation
    {

        /// <summary>
        /// Gets or sets the paper jam.
        /// </summary>
        /// <value>
        /// The paper jam.
        /// </value>
        [DataMember(Name = "paperJam")]
        public int PaperJam { get; set; }

        /// <summary>
        /// Gets or sets the cover open.
        /// </summary>
        /// <value>
        /// The cover open.
        /// </value>
        [DataMember(Name = "coverOpen")]
        public int CoverOpen { get; set; }

        /// <summary>
        /// Gets or sets the add toner.
        /// </summary>
        /// <value>
        /// The add toner.
        /// </value>
        [DataMember(Name = "addToner")]
        public int AddToner { get; set; }

        /// <summary>
        /// Gets or sets the add paper.
        /// </summary>
        /// <value>
        /// The add paper.
        /// </value>
        [DataMember(Name = "addPaper")]
        public int AddPaper { get; set; }

        /// <summary>
        /// Gets or sets the offline.
        /// </summary>
        /// <value>
        /// The offline.
        /// </value>
        [DataMember(Name = "offline")]
        public int Offline { get; set; }

        /// <summary>
        /// Gets or sets the needs attention.
        /// </summary>
        /// <value>
        /// The needs attention.
        /// </value>
        [DataMember(Name = "needsAttention")]
        public int NeedsAttention { get; set; }

        /// <summary>
        /// Gets or sets the low toner.
        /// </summary>
        /// <value>
        /// The low toner.
        /// </value>
        [DataMember(Name = "lowToner")]
        public int LowToner { get; set; }

        /// <summary>
        /// Gets or sets the low paper.
        /// </summary>
        /// <value>
        /// The low paper.
        /// </value>
        [DataMember(Name = "lowPaper")]
        public int LowPaper { get; set; }

        /// <summary>
        /// Gets or sets the ready.
        /// </summary>
        /// <value>
        /// The ready.
        /// </value>
        [DataMember(Name = "ready")]
        public int Ready { get; set; }

        /// <summary>
        /// Gets or sets the printing.
        /// </summary>
        /// <value>
        /// The printing.
        /// </value>
        [DataMember(Name = "printing")]
        public int Printing { get; set; }

        /// <summary>
        /// Gets or sets the service call.
        /// </summary>
        /// <value>
        /// The service call.
        /// </value>
        [DataMember(Name = "callForService")]
        public int CallForService { get; set; }

        /// <summary>
        /// Gets or sets the not connected.
        /// </summary>
        /// <value>
        /// The not connected.
        /// </value>
        [DataMember(Name = "notConnected")]
        public int NotConnected { get; set; }

        /// <summary>
        /// Gets or sets the deep sleep.
        /// </summary>
        /// <value>
        /// The deep sleep.
        /// </value>
        [DataMember(Name = "deepSleep")]
        public int DeepSleep { get; set; }


        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Each figure is written as " Name=value,". The last one has no trailing comma, so a
            // new field must be added before DeepSleep, or the comma moved.
            var sb = new StringBuilder();

            sb.AppendFormat(" PaperJam={0},", PaperJam);
            sb.AppendFormat(" CoverOpen={0},", CoverOpen);
            sb.AppendFormat(" AddToner={0},", AddToner);
            sb.AppendFormat(" AddPaper={0},", AddPaper);
            sb.AppendFormat(" Offline={0},", Offline);
            sb.AppendFormat(" NeedsAttention={0},", NeedsAttention);
            sb.AppendFormat(" LowToner={0},", LowToner);
            sb.AppendFormat(" LowPaper={0},", LowPaper);
            sb.AppendFormat(" Ready={0},", Ready);
            sb.AppendFormat(" Printing={0},", Printing);
            sb.AppendFormat(" CallForService={0},", CallForService);
            sb.AppendFormat(" NotConnected={0},", NotConnected);
            sb.AppendFormat(" DeepSleep={0}", DeepSleep);

            return sb.ToString();
        }
    }
}
