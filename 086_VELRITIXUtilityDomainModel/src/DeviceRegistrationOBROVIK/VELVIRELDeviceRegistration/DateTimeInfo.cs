/*
 * Holds a date and time as separate integer XML elements, second through year, plus wday, yday,
 * is_dst and time_zone. Nothing checks ranges, so any int, including zero or a negative value, is
 * written exactly as given.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class DateTimeInfo
    {
        [XmlElement("second")]
        public int Second { get; set; }

        [XmlElement("minute")]
        public int Minute { get; set; }

        [XmlElement("hour")]
        public int Hour { get; set; }

        [XmlElement("day")]
        public int Day { get; set; }

        [XmlElement("month")]
        public int Month { get; set; }

        [XmlElement("year")]
        public int Year { get; set; }

        [XmlElement("wday")]
        public int WDay { get; set; }

        [XmlElement("yday")]
        public int YDay { get; set; }

        [XmlElement("is_dst")]
        public int Is_DST { get; set; }

        [XmlElement("time_zone")]
        public int TimeZone { get; set; }
    }
}
