/*
 * Turns an Account record into a flat, serializable response in which every field is text. The
 * Account-taking constructor copies the identifiers and passes each nullable counter through
 * HandleAccountValues. It formats the fax transmission seconds as hours, minutes and seconds. It
 * splits each restriction string into a level and a limit with HandleRestrictions, and
 * ConvertRestrictionLevel then turns the level into an enum name. Missing, blank or -1 counters
 * and restrictions come out as a dash rather than null, and the fax port restriction takes its own
 * path through TryGetFaxTransmissionPortRestriction.
 */
using System;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    /// <summary>
    /// Serialized under the contract name deviceAccount; DataContractSerializer writes only members
    /// marked DataMember, including the three inherited identifiers, so the constants and helper
    /// methods stay off the wire.
    /// </summary>
    [DataContract(Name = "deviceAccount")]
    public class DeviceAccount : DeviceAccountBase
    {

        #region CONSTANTS

        /// <summary>
        /// Text written for any value that is absent, blank, -1 or not a known enum value.
        /// </summary>
        private const string Dash = "-";

        /// <summary>
        /// Text form of the -1 sentinel, matched against restriction parts and the port restriction
        /// string before they are parsed.
        /// </summary>
        private const string DashOne = "-1";
        /// <summary>
        /// Numeric -1 sentinel; a counter or fax time equal to it is treated like null and shown as
        /// a dash.
        /// </summary>
        private const int ImapNegative = -1;
        #endregion

        #region Properties

        /// <summary>
        /// Counter members hold what HandleAccountValues returns: the decimal number, or a dash
        /// when the source count is null or -1, while a count of 0 stays "0".
        /// </summary>
        [DataMember(Name = "printTotal")]
        public string PrintTotal { get; set; }
        [DataMember(Name = "printFullColor")]
        public string PrintFullColor { get; set; }
        [DataMember(Name = "printFullColorLevel1")]
        public string PrintFullColorLevel1 { get; set; }
        [DataMember(Name = "printFullColorLevel2")]
        public string PrintFullColorLevel2 { get; set; }
        [DataMember(Name = "printFullColorLevel3")]
        public string PrintFullColorLevel3 { get; set; }
        [DataMember(Name = "printSingleColor")]
        public string PrintSingleColor { get; set; }
        [DataMember(Name = "printMonoColor")]
        public string PrintMonoColor { get; set; }
        [DataMember(Name = "copyTotal")]
        public string CopyTotal { get; set; }
        [DataMember(Name = "copyFullColor")]
        public string CopyFullColor { get; set; }
        [DataMember(Name = "copyFullColorLevel1")]
        public string CopyFullColorLevel1 { get; set; }
        [DataMember(Name = "copyFullColorLevel2")]
        public string CopyFullColorLevel2 { get; set; }
        [DataMember(Name = "copyFullColorLevel3")]
        public string CopyFullColorLevel3 { get; set; }
        [DataMember(Name = "copySingleColor")]
        public string CopySingleColor { get; set; }
        [DataMember(Name = "copyMonoColor")]
        public string CopyMonoColor { get; set; }
        [DataMember(Name = "faxReceive")]
        public string FaxReceive { get; set; }
        [DataMember(Name = "scanTotal")]
        public string ScanTotal { get; set; }
        [DataMember(Name = "scanCopy")]
        public string ScanCopy { get; set; }
        [DataMember(Name = "scanFax")]
        public string ScanFax { get; set; }
        [DataMember(Name = "scanOther")]
        public string ScanOther { get; set; }
        [DataMember(Name = "faxTransmissionPages")]
        public string FaxTransmissionPages { get; set; }
        /// <summary>
        /// Filled by the constructor's own hours, minutes and seconds formatting, not by
        /// HandleAccountValues.
        /// </summary>
        [DataMember(Name = "faxTransmissionTime")]
        public string FaxTransmissionTime { get; set; }
        [DataMember(Name = "duplex")]
        public string Duplex { get; set; }
        [DataMember(Name = "simplex")]
        public string Simplex { get; set; }
        [DataMember(Name = "combineNone")]
        public string CombineNone { get; set; }
        [DataMember(Name = "combine2in1")]
        public string Combine2in1 { get; set; }
        [DataMember(Name = "combine4in1")]
        public string Combine4in1 { get; set; }
        [DataMember(Name = "media1")]
        public string Media1 { get; set; }
        [DataMember(Name = "media2")]
        public string Media2 { get; set; }
        [DataMember(Name = "media3")]
        public string Media3 { get; set; }
        [DataMember(Name = "media4")]
        public string Media4 { get; set; }
        [DataMember(Name = "media5")]
        public string Media5 { get; set; }
        [DataMember(Name = "mediaOther")]
        public string MediaOther { get; set; }
        [DataMember(Name = "timestamp")]
        public string Timestamp { get; set; }
        /// <summary>
        /// Each restriction pair comes from one source string: the limit member holds the text
        /// inside the parentheses and the restriction member holds the enum name of the number
        /// before them, either being a dash when absent.
        /// </summary>
        [DataMember(Name = "printTotalRestrictionLimit")]
        public string PrintTotalRLimit { get; set; }
        [DataMember(Name = "printTotalRestriction")]
        public string PrintTotalR { get; set; }
        [DataMember(Name = "printFullColorRestrictionLimit")]
        public string PrintFullColorRLimit { get; set; }
        [DataMember(Name = "printFullColorRestriction")]
        public string PrintFullColorR { get; set; }
        [DataMember(Name = "printSingleColorRestrictionLimit")]
        public string PrintSingleColorRLimit { get; set; }
        [DataMember(Name = "printSingleColorRestriction")]
        public string PrintSingleColorR { get; set; }
        [DataMember(Name = "copyTotalRestrictionLimit")]
        public string CopyTotalRLimit { get; set; }
        [DataMember(Name = "copyTotalRestriction")]
        public string CopyTotalR { get; set; }
        [DataMember(Name = "copyFullColorRestrictionLimit")]
        public string CopyFullColorRLimit { get; set; }
        [DataMember(Name = "copyFullColorRestriction")]
        public string CopyFullColorR { get; set; }
        [DataMember(Name = "copySingleColorRestrictionLimit")]
        public string CopySingleColorRLimit { get; set; }
        [DataMember(Name = "copySingleColorRestriction")]
        public string CopySingleColorR { get; set; }
        [DataMember(Name = "scanTotalRestrictionLimit")]
        public string ScanTotalRLimit { get; set; }
        [DataMember(Name = "scanTotalRestriction")]
        public string ScanTotalR { get; set; }
        [DataMember(Name = "scanOtherRestrictionLimit")]
        public string ScanOtherRLimit { get; set; }
        [DataMember(Name = "scanOtherRestriction")]
        public string ScanOtherR { get; set; }
        /// <summary>
        /// Serialized as faxTransmissionRestrictionLimit; the wire name comes from the attribute,
        /// not from the property name.
        /// </summary>
        [DataMember(Name = "faxTransmissionRestrictionLimit")]
        public string FaxTransmmissionRLimit { get; set; }
        [DataMember(Name = "faxTransmissionRestriction")]
        public string FaxTransmissionR { get; set; }
        /// <summary>
        /// Unlike the other restrictions this has no limit part and holds only an enum name or a
        /// dash.
        /// </summary>
        [DataMember(Name = "faxTransmissionPortRestriction")]
        public string FaxTransmissionPortR { get; set; }
        #endregion

        /// <summary>
        /// Leaves every property null; only the Account-taking constructor applies the dash
        /// defaults.
        /// </summary>
        public DeviceAccount()
        {
        }

        /// <summary>
        /// Fills every response field from acc, which must not be null since its members are read
        /// at once. The same array variable is reused for each restriction, so each pair's limit
        /// and level are read before the next HandleRestrictions call replaces it.
        /// </summary>
        public DeviceAccount(Account acc)
        {
            // Identifiers are copied as they are, with no dash substitution, so they can stay
            // null.
            this.AccountId = acc.AccountID;

            this.AccountName = acc.AccountName;

            this.AccountSubName = acc.AccountSubName;

            this.PrintTotal = this.HandleAccountValues(acc.PrintTotal); 

            this.PrintFullColor = this.HandleAccountValues(acc.PrintFullColor);

            this.PrintFullColorLevel1 = this.HandleAccountValues(acc.PrintFullColorLevel1);

            this.PrintFullColorLevel2 = this.HandleAccountValues(acc.PrintFullColorLevel2);

            this.PrintFullColorLevel3 = this.HandleAccountValues(acc.PrintFullColorLevel3);

            this.PrintSingleColor = this.HandleAccountValues(acc.PrintSingleColor);

            this.PrintMonoColor = this.HandleAccountValues(acc.PrintMonoColor);

            this.CopyTotal = this.HandleAccountValues(acc.CopyTotal);

            this.CopyFullColor = this.HandleAccountValues(acc.CopyFullColor);

            this.CopyFullColorLevel1 = this.HandleAccountValues(acc.CopyFullColorLevel1);

            this.CopyFullColorLevel2 = this.HandleAccountValues(acc.CopyFullColorLevel2);

            this.CopyFullColorLevel3 = this.HandleAccountValues(acc.CopyFullColorLevel3);

            this.CopySingleColor = this.HandleAccountValues(acc.CopySingleColor);

            this.CopyMonoColor = this.HandleAccountValues(acc.CopyMonoColor);

            this.FaxReceive = this.HandleAccountValues(acc.FAXReceive);

            this.ScanTotal = this.HandleAccountValues(acc.ScanTotal);

            this.ScanCopy = this.HandleAccountValues(acc.ScanCopy);

            this.ScanFax = this.HandleAccountValues(acc.ScanFAX);

            this.ScanOther = this.HandleAccountValues(acc.ScanOther);

            this.FaxTransmissionPages = this.HandleAccountValues(acc.FAXTransmissionPages);

            // Null and -1 both mean no fax time; any other value is taken as a number of seconds.
            if (acc.FAXTransmissionTime != null && acc.FAXTransmissionTime != ImapNegative)
            {
                var span = TimeSpan.FromSeconds((double)acc.FAXTransmissionTime);

                // Casting TotalHours instead of using Hours keeps days from wrapping: 3725 seconds
                // gives "001h02m05s" and 90000 seconds gives "025h00m00s". D3 is a minimum width,
                // so 1000 or more hours prints four digits.
                this.FaxTransmissionTime = string.Format("{0:D3}h{1:D2}m{2:D2}s",
                                      (int)span.TotalHours,
                                      span.Minutes,
                                      span.Seconds);
            }
            else
            {
                this.FaxTransmissionTime = Dash;
            }

            this.Duplex = this.HandleAccountValues(acc.Duplex1Sided);

            this.Simplex = this.HandleAccountValues(acc.Duplex2Sided);

            this.CombineNone = this.HandleAccountValues(acc.CombineNone);

            this.Combine2in1 = this.HandleAccountValues(acc.Combine2In1);

            this.Combine4in1 = this.HandleAccountValues(acc.Combine4In1);

            this.Media1 = this.HandleAccountValues(acc.PS1);

            this.Media2 = this.HandleAccountValues(acc.PS2);

            this.Media3 = this.HandleAccountValues(acc.PS3);

            this.Media4 = this.HandleAccountValues(acc.PS4);

            this.Media5 = this.HandleAccountValues(acc.PS5);

            this.MediaOther = this.HandleAccountValues(acc.PSOTHER);

            this.Timestamp = acc.Updated.ToString();

            // Example: a PrintTotalR of "2(500)" gives a limit of "500" and a level equal to the
            // name of the balanceLimits member with value 2, or a dash if there is none, while a
            // blank source gives dashes for both.
            string[] restrictionSplitted = this.HandleRestrictions(acc.PrintTotalR);

            this.PrintTotalRLimit = restrictionSplitted[1];

            this.PrintTotalR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.PrintFullColorR);

            this.PrintFullColorRLimit = restrictionSplitted[1];

            this.PrintFullColorR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.PrintSingleColorR);

            this.PrintSingleColorRLimit = restrictionSplitted[1];

            this.PrintSingleColorR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.CopyTotalR);

            this.CopyTotalRLimit = restrictionSplitted[1];

            this.CopyTotalR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.CopyFullColorR);

            this.CopyFullColorRLimit = restrictionSplitted[1];

            this.CopyFullColorR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.CopySinglecolorR);

            this.CopySingleColorRLimit = restrictionSplitted[1];

            this.CopySingleColorR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.ScanTotalR);

            this.ScanTotalRLimit = restrictionSplitted[1];

            this.ScanTotalR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.ScanOtherR);

            this.ScanOtherRLimit = restrictionSplitted[1];

            this.ScanOtherR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            restrictionSplitted = this.HandleRestrictions(acc.FAXTransmissionR);

            this.FaxTransmmissionRLimit = restrictionSplitted[1];

            this.FaxTransmissionR = this.ConvertRestrictionLevel(restrictionSplitted[0]);

            // The port restriction is parsed as one bare number rather than a level(limit) pair,
            // so it skips HandleRestrictions.
            this.FaxTransmissionPortR = this.TryGetFaxTransmissionPortRestriction(acc.FAXTransmissionPortR);
        }

        #region Private Methods

        /// <summary>
        /// Null and -1 give a dash; any other value, including 0 and other negatives, gives its
        /// ToString text.
        /// </summary>
        private string HandleAccountValues(long? value)
        {
            if (value != null && value != ImapNegative)
            {
                return value.ToString();
            }
            else
            {
                return Dash;
            }
        }
        /// <summary>
        /// Splits on both parentheses: "2(500)" yields "2", "500" and an empty trailing part. Any
        /// blank or "-1" part becomes a dash, so "-1(-1)" yields three dashes, and a blank input
        /// returns exactly two dashes. The constructor reads only elements 0 and 1 as level and
        /// limit, so input is expected in level(limit) form.
        /// </summary>
        private string[] HandleRestrictions(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return new string[] { Dash, Dash };
            }

            var splitted = value.Split(new[] { '(', ')' });
            // Parts are replaced in place, so the returned array is the Split result itself.
            for (int i = 0; i < splitted.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(splitted[i]) || splitted[i] == DashOne)
                {
                    splitted[i] = Dash;
                }
            }

            return splitted;
        }

        /// <summary>
        /// A dash stays a dash. A number with no matching balanceLimits member also gives a dash. A
        /// part that is not an integer makes Convert.ToInt32 throw FormatException, which the
        /// constructor does not catch.
        /// </summary>
        private string ConvertRestrictionLevel(string restriction)
        {
            if (restriction != Dash)
            {
                var restrictionLevel = Convert.ToInt32(restriction, 10);
                // IsDefined checks the exact value, so an undeclared number returns a dash instead
                // of the bare digits a cast and ToString would print.
                if (Enum.IsDefined(typeof(balanceLimits), restrictionLevel))
                {
                    var level = (balanceLimits)restrictionLevel;
                    return level.ToString();
                }
            }

            return Dash;
        }

        /// <summary>
        /// Parses the whole string as a base-10 integer and returns the name of the matching
        /// faxPortRestrictions member. Blank, "-" and "-1" inputs and undefined numbers give a
        /// dash.
        /// </summary>
        private string TryGetFaxTransmissionPortRestriction(string faxtransmissionportR)
        {
            // Screening out "-" keeps it from reaching Convert.ToInt32, which would throw on it;
            // other non-numeric text still throws.
            if (!string.IsNullOrWhiteSpace(faxtransmissionportR) && faxtransmissionportR != Dash && faxtransmissionportR != DashOne)
            {
                int faxportR = Convert.ToInt32(faxtransmissionportR, 10);
                if (Enum.IsDefined(typeof(faxPortRestrictions), faxportR))
                {
                    return ((faxPortRestrictions)faxportR).ToString();
                }
            }

            return Dash;
        }

        #endregion
    }
}
