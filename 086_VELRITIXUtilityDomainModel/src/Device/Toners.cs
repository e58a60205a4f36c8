/*
 * Holds per-color toner consumption data for a device (black, magenta, cyan and yellow, each with
 * a second slot marked "2") as a data contract for serialization. Every nullable date property
 * sends its setter value through CheckSqlRange, so a date outside the SQL Server datetime range is
 * stored as null instead of being kept. The predicted-date flag properties are plain in-memory
 * booleans excluded from serialization, and ToString reports them alongside flags inherited from
 * DeviceConsumables.
 */
using System;
using System.Runtime.Serialization;
using System.Data.SqlTypes;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Serialized under the contract name "toners". Each DataMember gives an explicit camelCase
    /// name, so renaming a C# property does not change the wire format, but changing a Name string
    /// does.
    /// </summary>
    [DataContract(Name = "toners")]
    public class Toners : DeviceConsumables
    {
        /// <summary>
        /// Defaults to the UTC time at which the instance is constructed. Unlike the other dates in
        /// this class, Added is not passed through CheckSqlRange, so any DateTime value assigned to
        /// it is kept as is.
        /// </summary>
        private DateTime _added = DateTime.UtcNow;
        [DataMember(Name = "added")]
        public DateTime Added { get { return _added; } set { _added = value; } }

        #region Black2

        /// <summary>
        /// Backing field for BlackExchangePredictedDate. It is declared separately from its
        /// property so that the property setter can apply the SQL range check before storing.
        /// </summary>
        private DateTime? blackExchangePredictedDate = null;

        private DateTime? black2ExchangePredictedDate = null;

        /// <summary>
        /// A nullable whole-number companion to the predicted date. It is a plain auto-property
        /// with no range check, and nothing in this class keeps it consistent with
        /// BlackExchangePredictedDate.
        /// </summary>
        [DataMember(Name = "blackExchangePredictedDay")]
        public int? BlackExchangePredictedDay { get; set; }

        [DataMember(Name = "black2ExchangePredictedDay")]
        public int? Black2ExchangePredictedDay { get; set; }

        /// <summary>
        /// The setter applies CheckSqlRange. Assigning DateTime.MinValue (year 1) therefore reads
        /// back as null, while any date between 1753-01-01 and 9999-12-31 is stored unchanged.
        /// </summary>
        [DataMember(Name = "blackExchangePredictedDate")]
        public DateTime? BlackExchangePredictedDate { get { return blackExchangePredictedDate; } set { blackExchangePredictedDate = CheckSqlRange(value); } }

        [DataMember(Name = "black2ExchangePredictedDate")]
        public DateTime? Black2ExchangePredictedDate { get { return black2ExchangePredictedDate; } set { black2ExchangePredictedDate = CheckSqlRange(value); } }

        private bool blackExchangePredictedDateFlag = false;
        /// <summary>
        /// IgnoreDataMember keeps this flag out of the serialized contract, so it resets to false
        /// on any instance that is deserialized rather than set in code. It is independent of
        /// BlackExchangePredictedDate: setting the date does not change the flag.
        /// </summary>
        [IgnoreDataMember]
        public bool BlackExchangePredictedDateFlag { get { return blackExchangePredictedDateFlag; } set { blackExchangePredictedDateFlag = value; } }

        private bool black2ExchangePredictedDateFlag = false;
        [IgnoreDataMember]
        public bool Black2ExchangePredictedDateFlag { get { return black2ExchangePredictedDateFlag; } set { black2ExchangePredictedDateFlag = value; } }

        /// <summary>
        /// Same range-checked pattern as the predicted date. An out-of-range value silently becomes
        /// null instead of throwing, so callers cannot tell a rejected date from an unset one.
        /// </summary>
        private DateTime? blackDateOfLow = null;
        [DataMember(Name = "blackDateOfLow")]
        public DateTime? BlackDateOfLow { get { return blackDateOfLow; } set { blackDateOfLow = CheckSqlRange(value); } }

        private DateTime? black2DateOfLow = null;
        [DataMember(Name = "black2DateOfLow")]
        public DateTime? Black2DateOfLow { get { return black2DateOfLow; } set { black2DateOfLow = CheckSqlRange(value); } }

        /// <summary>
        /// Non-nullable, so a device that reports nothing serializes as 0 rather than being
        /// omitted. No bounds are applied, and negative values are stored as given.
        /// </summary>
        [DataMember(Name = "blackPagesToEmpty")]
        public int BlackPagesToEmpty { get; set; }

        [DataMember(Name = "black2PagesToEmpty")]
        public int Black2PagesToEmpty { get; set; }

        /// <summary>
        /// Range-checked through CheckSqlRange like the other nullable dates in this region.
        /// </summary>
        private DateTime? blackTonerLastChange = null;
        [DataMember(Name = "blackTonerLastChange")]
        public DateTime? BlackTonerLastChange { get { return blackTonerLastChange; } set { blackTonerLastChange = CheckSqlRange(value); } }

        private DateTime? black2TonerLastChange = null;
        [DataMember(Name = "black2TonerLastChange")]
        public DateTime? Black2TonerLastChange { get { return black2TonerLastChange; } set { black2TonerLastChange = CheckSqlRange(value); } }

        #endregion

        #region Magenta2

        /// <summary>
        /// The magenta region repeats the black pattern exactly. Any change to the checking or
        /// serialization of one color has to be made in all four regions to keep them consistent.
        /// </summary>
        private DateTime? magentaExchangePredictedDate = null;

        private DateTime? magenta2ExchangePredictedDate = null;

        [DataMember(Name = "magentaExchangePredictedDay")]
        public int? MagentaExchangePredictedDay { get; set; }

        [DataMember(Name = "magenta2ExchangePredictedDay")]
        public int? Magenta2ExchangePredictedDay { get; set; }

        [DataMember(Name = "magentaExchangePredictedDate")]
        public DateTime? MagentaExchangePredictedDate { get { return magentaExchangePredictedDate; } set { magentaExchangePredictedDate = CheckSqlRange(value); } }

        [DataMember(Name = "magenta2ExchangePredictedDate")]
        public DateTime? Magenta2ExchangePredictedDate { get { return magenta2ExchangePredictedDate; } set { magenta2ExchangePredictedDate = CheckSqlRange(value); } }

        private bool magentaExchangePredictedDateFlag = false;
        [IgnoreDataMember]
        public bool MagentaExchangePredictedDateFlag { get { return magentaExchangePredictedDateFlag; } set { magentaExchangePredictedDateFlag = value; } }

        private bool magenta2ExchangePredictedDateFlag = false;
        [IgnoreDataMember]
        public bool Magenta2ExchangePredictedDateFlag { get { return magenta2ExchangePredictedDateFlag; } set { magenta2ExchangePredictedDateFlag = value; } }

        private DateTime? magentaDateOfLow = null;
        [DataMember(Name = "magentaDateOfLow")]
        public DateTime? MagentaDateOfLow { get { return magentaDateOfLow; } set { magentaDateOfLow = CheckSqlRange(value); } }

        private DateTime? magenta2DateOfLow = null;
        [DataMember(Name = "magenta2DateOfLow")]
        public DateTime? Magenta2DateOfLow { get { return magenta2DateOfLow; } set { magenta2DateOfLow = CheckSqlRange(value); } }

        [DataMember(Name = "magentaPagesToEmpty")]
        public int MagentaPagesToEmpty { get; set; }

        [DataMember(Name = "magenta2PagesToEmpty")]
        public int Magenta2PagesToEmpty { get; set; }

        private DateTime? magentaTonerLastChange = null;
        [DataMember(Name = "magentaTonerLastChange")]
        public DateTime? MagentaTonerLastChange { get { return magentaTonerLastChange; } set { magentaTonerLastChange = CheckSqlRange(value); } }

        private DateTime? magenta2TonerLastChange = null;
        [DataMember(Name = "magenta2TonerLastChange")]
        public DateTime? Magenta2TonerLastChange { get { return magenta2TonerLastChange; } set { magenta2TonerLastChange = CheckSqlRange(value); } }

        #endregion

        #region Cyan2

        /// <summary>
        /// The cyan fields follow the same layout. Each date setter calls CheckSqlRange, the Day
        /// and PagesToEmpty values are unchecked, and the flags are ignored by serialization.
        /// </summary>
        private DateTime? cyanExchangePredictedDate = null;

        private DateTime? cyan2ExchangePredictedDate = null;

        [DataMember(Name = "cyanExchangePredictedDay")]
        public int? CyanExchangePredictedDay { get; set; }

        [DataMember(Name = "cyan2ExchangePredictedDay")]
        public int? Cyan2ExchangePredictedDay { get; set; }

        [DataMember(Name = "cyanExchangePredictedDate")]
        public DateTime? CyanExchangePredictedDate { get { return cyanExchangePredictedDate; } set { cyanExchangePredictedDate = CheckSqlRange(value); } }

        [DataMember(Name = "cyan2ExchangePredictedDate")]
        public DateTime? Cyan2ExchangePredictedDate { get { return cyan2ExchangePredictedDate; } set { cyan2ExchangePredictedDate = CheckSqlRange(value); } }

        private bool cyanExchangePredictedDateFlag = false;
        [IgnoreDataMember]
        public bool CyanExchangePredictedDateFlag { get { return cyanExchangePredictedDateFlag; } set { cyanExchangePredictedDateFlag = value; } }

        private bool cyan2ExchangePredictedDateFlag = false;
        [IgnoreDataMember]
        public bool Cyan2ExchangePredictedDateFlag { get { return cyan2ExchangePredictedDateFlag; } set { cyan2ExchangePredictedDateFlag = value; } }

        private DateTime? cyanDateOfLow = null;
        [DataMember(Name = "cyanDateOfLow")]
        public DateTime? CyanDateOfLow { get { return cyanDateOfLow; } set { cyanDateOfLow = CheckSqlRange(value); } }

        private DateTime? cyan2DateOfLow = null;
        [DataMember(Name = "cyan2DateOfLow")]
        public DateTime? Cyan2DateOfLow { get { return cyan2DateOfLow; } set { cyan2DateOfLow = CheckSqlRange(value); } }

        [DataMember(Name = "cyanPagesToEmpty")]
        public int CyanPagesToEmpty { get; set; }

        [DataMember(Name = "cyan2PagesToEmpty")]
        public int Cyan2PagesToEmpty { get; set; }

        private DateTime? cyanTonerLastChange = null;
        [DataMember(Name = "cyanTonerLastChange")]
        public DateTime? CyanTonerLastChange { get { return cyanTonerLastChange; } set { cyanTonerLastChange = CheckSqlRange(value); } }

        private DateTime? cyan2TonerLastChange = null;
        [DataMember(Name = "cyan2TonerLastChange")]
        public DateTime? Cyan2TonerLastChange { get { return cyan2TonerLastChange; } set { cyan2TonerLastChange = CheckSqlRange(value); } }

        #endregion

        #region Yellow2

        /// <summary>
        /// The yellow fields close the four color groups with the same structure and rules.
        /// </summary>
        private DateTime? yellowExchangePredictedDate = null;

        private DateTime? yellow2ExchangePredictedDate = null;

        [DataMember(Name = "yellowExchangePredictedDay")]
        public int? YellowExchangePredictedDay { get; set; }

        [DataMember(Name = "yellow2ExchangePredictedDay")]
        public int? Yellow2ExchangePredictedDay { get; set; }

        [DataMember(Name = "yellowExchangePredictedDate")]
        public DateTime? YellowExchangePredictedDate { get { return yellowExchangePredictedDate; } set { yellowExchangePredictedDate = CheckSqlRange(value); } }

        [DataMember(Name = "yellow2ExchangePredictedDate")]
        public DateTime? Yellow2ExchangePredictedDate { get { return yellow2ExchangePredictedDate; } set { yellow2ExchangePredictedDate = CheckSqlRange(value); } }

        private bool yellowExchangePredictedDateFlag = false;
        [IgnoreDataMember]
        public bool YellowExchangePredictedDateFlag { get { return yellowExchangePredictedDateFlag; } set { yellowExchangePredictedDateFlag = value; } }

        private bool yellow2ExchangePredictedDateFlag = false;
        [IgnoreDataMember]
        public bool Yellow2ExchangePredictedDateFlag { get { return yellow2ExchangePredictedDateFlag; } set { yellow2ExchangePredictedDateFlag = value; } }

        private DateTime? yellowDateOfLow = null;
        [DataMember(Name = "yellowDateOfLow")]
        public DateTime? YellowDateOfLow { get { return yellowDateOfLow; } set { yellowDateOfLow = CheckSqlRange(value); } }

        private DateTime? yellow2DateOfLow = null;
        [DataMember(Name = "yellow2DateOfLow")]
        public DateTime? Yellow2DateOfLow { get { return yellow2DateOfLow; } set { yellow2DateOfLow = CheckSqlRange(value); } }

        [DataMember(Name = "yellowPagesToEmpty")]
        public int YellowPagesToEmpty { get; set; }

        [DataMember(Name = "yellow2PagesToEmpty")]
        public int Yellow2PagesToEmpty { get; set; }

        private DateTime? yellowTonerLastChange = null;
        [DataMember(Name = "yellowTonerLastChange")]
        public DateTime? YellowTonerLastChange { get { return yellowTonerLastChange; } set { yellowTonerLastChange = CheckSqlRange(value); } }

        private DateTime? yellow2TonerLastChange = null;
        [DataMember(Name = "yellow2TonerLastChange")]
        public DateTime? Yellow2TonerLastChange { get { return yellow2TonerLastChange; } set { yellow2TonerLastChange = CheckSqlRange(value); } }

        #endregion

        #region MaxCapacity
        /// <summary>
        /// The maximum capacities are nullable and unchecked for every color and second slot, so
        /// null distinguishes "not reported" from a capacity of 0.
        /// </summary>
        [DataMember(Name = "maxCapacityBlack")]
        public int? MaxCapacityBlack { get; set; }

        [DataMember(Name = "maxCapacityBlack2")]
        public int? MaxCapacityBlack2 { get; set; }

        [DataMember(Name = "maxCapacityCyan")]
        public int? MaxCapacityCyan { get; set; }

        [DataMember(Name = "maxCapacityCyan2")]
        public int? MaxCapacityCyan2 { get; set; }

        [DataMember(Name = "maxCapacityYellow")]
        public int? MaxCapacityYellow { get; set; }

        [DataMember(Name = "maxCapacityYellow2")]
        public int? MaxCapacityYellow2 { get; set; }

        [DataMember(Name = "maxCapacityMagenta")]
        public int? MaxCapacityMagenta { get; set; }

        [DataMember(Name = "maxCapacityMagenta2")]
        public int? MaxCapacityMagenta2 { get; set; }

        #endregion

        /// <summary>
        /// Clamps a date into what a SQL Server datetime column can hold by discarding it rather
        /// than adjusting it. Every range-checked setter in this class depends on this method, and
        /// it has no side effects.
        /// </summary>
        private DateTime? CheckSqlRange(DateTime? dateTime)
        {
            // A null input skips the check and falls through to be returned as null.
            if(dateTime.HasValue)
            {
                // The bounds are SqlDateTime.MinValue (1753-01-01) and SqlDateTime.MaxValue
                // (9999-12-31 23:59:59.997), converted to DateTime. For example, 1700-05-01 is
                // below the minimum and becomes null. DateTime.MaxValue is a fraction of a second
                // past the maximum and also becomes null. The comparison uses ticks only, so
                // DateTimeKind is not considered.
                if(dateTime.Value < (DateTime)SqlDateTime.MinValue || dateTime.Value > (DateTime)SqlDateTime.MaxValue)
                    return null;
            }

            // Reached for null input or for a value inside the range, and returns the input
            // unchanged.
            return dateTime;
        }

        /// <summary>
        /// Produces a diagnostic listing of flag states only. No dates, page counts or capacities
        /// are included.
        /// </summary>
        public override string ToString()
        {
            // A verbatim interpolated string, so the line breaks and the leading indentation of
            // each source line appear literally in the result. It lists 26 entries: nine
            // color-and-waste flags, nine toner-name flags, and eight predicted-date flags. There
            // is no waste predicted-date flag among them. The color and toner-name flags are not
            // declared here and come from the DeviceConsumables base class.
            return $@"BlackFlag - {BlackFlag},
                CyanFlag - {CyanFlag},
                YellowFlag - {YellowFlag},
                MagentaFlag - {MagentaFlag},
                Black2Flag - {Black2Flag},
                Cyan2Flag - {Cyan2Flag},
                Yellow2Flag - {Yellow2Flag},
                Magenta2Flag - {Magenta2Flag},
                WasteFlag - {WasteFlag},
                BlackTonerNameFlag - {BlackTonerNameFlag},
                CyanTonerNameFlag - {CyanTonerNameFlag},
                YellowTonerNameFlag - {YellowTonerNameFlag},
                MagentaTonerNameFlag - {MagentaTonerNameFlag},
                Black2TonerNameFlag - {Black2TonerNameFlag},
                Cyan2TonerNameFlag - {Cyan2TonerNameFlag},
                Yellow2TonerNameFlag - {Yellow2TonerNameFlag},
                Magenta2TonerNameFlag - {Magenta2TonerNameFlag},
                WasteTonerNameFlag - {WasteTonerNameFlag},
                BlackExchangePredictedDateFlag - {BlackExchangePredictedDateFlag},
                CyanExchangePredictedDateFlag - {CyanExchangePredictedDateFlag},
                YellowExchangePredictedDateFlag - {YellowExchangePredictedDateFlag},
                MagentaExchangePredictedDateFlag - {MagentaExchangePredictedDateFlag},
                Black2ExchangePredictedDateFlag - {Black2ExchangePredictedDateFlag},
                Cyan2ExchangePredictedDateFlag - {Cyan2ExchangePredictedDateFlag},
                Yellow2ExchangePredictedDateFlag - {Yellow2ExchangePredictedDateFlag},
                Magenta2ExchangePredictedDateFlag - {Magenta2ExchangePredictedDateFlag}";
        }
    }
}
