/*
 * Holds one stored set of toner readings: nullable integer levels for black, magenta, cyan and
 * yellow, each with a second field, a waste level, the time the row was added and an optional
 * update time.
 */
using System;

namespace VELRITIX.DataAccess.Data.Device.Models
{
    internal class TonerModel
    {
        public int Id { get; set; }

        public int? Black { get; set; }

        public int? Black2 { get; set; }

        public int? Magenta { get; set; }

        public int? Magenta2 { get; set; }

        public int? Cyan { get; set; }

        public int? Cyan2 { get; set; }

        public int? Yellow { get; set; }

        public int? Yellow2 { get; set; }

        public int? Waste { get; set; }

        public DateTime Added { get; set; }

        public DateTime? ValueUpdated { get; set; }
    }
}
