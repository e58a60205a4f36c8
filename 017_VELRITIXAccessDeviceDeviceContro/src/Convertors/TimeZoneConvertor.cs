/*
 * Translates between the device-settings enum TIME_ZONE_TYPE and readable labels such as "+01:00
 * Brussels, Copenhagen, Madrid, Paris". The constructor fills one label-to-enum dictionary, and
 * both directions read it. Ui2Vo does a direct key lookup from label to enum value. Vo2Ui searches
 * the values in reverse and narrows the match with the list of labels a device supports. Because
 * many labels share one enum value, that list is what picks the label to show. When no entry
 * matches, each method logs an error and returns null instead of a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using Log = OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    #region METHOD LIST

    //Ui2Vo            : returns the corresponding enum value.
    //Vo2Ui            : returns the corresponding key value to show.

    #endregion METHOD LIST

    public class TimeZoneConvertor
    {
        /// <summary>
        /// The empty dictionary created here is replaced by the constructor's filled one, which
        /// readonly still allows. Lookups therefore always see the full table.
        /// </summary>
        private readonly Dictionary<string, TIME_ZONE_TYPE> timeZoneMap = new Dictionary<string, TIME_ZONE_TYPE>();
        /// <summary>
        /// Static, so one logger is shared by every instance of the convertor.
        /// </summary>
        private static readonly ILogger<TimeZoneConvertor> logger = Log.Logger.Create<TimeZoneConvertor>();
        /// <summary>
        /// Each instance builds its own copy of the table, so creating many convertors repeats this
        /// work.
        /// </summary>
        public TimeZoneConvertor()
        {
            // Keys are display labels: a UTC offset prefix followed by region names, or a
            // "GMT"/"UTC" prefix for zero-offset zones. The mapping is many-to-one. For example,
            // "-04:30 Caracas" and "-04:00 Caracas" both give CARACAS, and "GMT Casablanca" and
            // "UTC Casablanca" both give CASABLANC. Keys must stay distinct, because the
            // collection initializer calls Add, which throws on a repeated key. Matching uses the
            // default string comparer, so it is exact and case-sensitive.
            timeZoneMap = new Dictionary<string, TIME_ZONE_TYPE>()
            {
                {"-12:00 International Date Line West", TIME_ZONE_TYPE.DATELINE},
                {"-11:00 Universal Coordinated Time-11",TIME_ZONE_TYPE.UTC_M11},
                {"-10:00 Aleutian Islands",TIME_ZONE_TYPE.ALEUTIAN},
                {"-10:00 Hawaii",TIME_ZONE_TYPE.HAWAII},
                {"-09:30 Marquesas Islands",TIME_ZONE_TYPE.MARQUESAS},
                {"-09:00 Alaska",TIME_ZONE_TYPE.ALASKA},
                {"-09:00 Universal Coordinated Time-09",TIME_ZONE_TYPE.UTC_M09},
                {"-08:00 Baja California",TIME_ZONE_TYPE.PFIC_MEXICO},
                {"-08:00 Universal Coordinated Time-08",TIME_ZONE_TYPE.UTC_M08},
                {"-08:00 Pacific Time (US & Canada)",TIME_ZONE_TYPE.PFIC_TIME},
                {"-07:00 Arizona",TIME_ZONE_TYPE.ARIZONA},
                {"-07:00 Chihuahua, La Paz, Mazatlan",TIME_ZONE_TYPE.CHIHUAHUA},
                {"-07:00 Mountain Time (US & Canada)",TIME_ZONE_TYPE.MTAIN_TIM},
                {"-06:00 Easter Island",TIME_ZONE_TYPE.EASTER_ISLAND},
                {"-06:00 Guadalajara, Mexico City, Monterrey",TIME_ZONE_TYPE.MEXICO_CI},
                {"-06:00 Saskatchewan",TIME_ZONE_TYPE.SASKATCHE},
                {"-06:00 Central America",TIME_ZONE_TYPE.CTL_AMERI},
                {"-06:00 Central Time (US & Canada)",TIME_ZONE_TYPE.CTL_TIME},
                {"-05:00 Indiana (East)",TIME_ZONE_TYPE.INDIANA},
                {"-05:00 Chetumal",TIME_ZONE_TYPE.CHETUMAL},
                {"-05:00 Haiti",TIME_ZONE_TYPE.HAITI},
                {"-05:00 Havana",TIME_ZONE_TYPE.CUBA},
                {"-05:00 Bogota, Lima, Quito, Rio" ,TIME_ZONE_TYPE.BOGOT},
                {"-05:00 Bogota, Lima, Quito, Rio Branco",TIME_ZONE_TYPE.BOGOT},
                {"-05:00 Eastern Time (US & Canada)",TIME_ZONE_TYPE.ESTN_TIME},
                {"-04:30 Caracas",TIME_ZONE_TYPE.CARACAS},
                {"-04:00 Caracas",TIME_ZONE_TYPE.CARACAS},
                {"-04:00 Asuncion",TIME_ZONE_TYPE.PARAGUAY},
                {"-04:00 Cuiaba",TIME_ZONE_TYPE.CTL_BRAZIL},
                {"-04:00 Santiago",TIME_ZONE_TYPE.SANTIAGO},
                {"-04:00 Georgetown, La Paz, Manaus, San Juan",TIME_ZONE_TYPE.LA_PAZ},
                {"-04:00 Turks and Caicos",TIME_ZONE_TYPE.TURKS_CAICOS},
                {"-04:00 Atlantic Time (Canada)",TIME_ZONE_TYPE.ATLN_TIME},
                {"-03:30 Newfoundland",TIME_ZONE_TYPE.NEWFOUND},
                {"-03:00 Araguaina",TIME_ZONE_TYPE.TOCANTINS},
                {"-03:00 Cayenne, Fortaleza",TIME_ZONE_TYPE.SA_EAST},
                {"-03:00 Greenland",TIME_ZONE_TYPE.GREENLAND},
                {"-03:00 Salvador",TIME_ZONE_TYPE.SALVADOR},
                {"-03:00 Saint Pierre and Miquelon",TIME_ZONE_TYPE.SAINT_PIERRE},
                {"-03:00 Santiago",TIME_ZONE_TYPE.SANTIAGO},
                {"-03:00 Buenos Aires",TIME_ZONE_TYPE.BUENOS_AI},
                {"-03:00 Brasilia",TIME_ZONE_TYPE.BRASILIA},
                {"-03:00 Montevideo",TIME_ZONE_TYPE.MONTEVIDEO},
                {"-02:00 Universal Coordinated Time-02",TIME_ZONE_TYPE.UTC_M02},
                {"-02:00 Mid-Atlantic",TIME_ZONE_TYPE.MID_ATLAN},
                {"-01:00 Azores",TIME_ZONE_TYPE.AZORES},
                {"-01:00 Cape Verde Island",TIME_ZONE_TYPE.CAPE_VERD},
                {"GMT Casablanca",TIME_ZONE_TYPE.CASABLANC},
                {"UTC Casablanca",TIME_ZONE_TYPE.CASABLANC},
                {"GMT Greenwich Mean Time: Dublin, Edinburgh, Lisbon, London",TIME_ZONE_TYPE.GMT},
                {"UTC Greenwich Mean Time: Dublin, Edinburgh, Lisbon, London",TIME_ZONE_TYPE.GMT},
                {"GMT Monrovia, Reykjavik",TIME_ZONE_TYPE.GREENWICH},
                {"UTC Monrovia, Reykjavik",TIME_ZONE_TYPE.GREENWICH},
                {"GMT Universal Coordinated Time",TIME_ZONE_TYPE.UTC},
                {"UTC Universal Coordinated Time",TIME_ZONE_TYPE.UTC},
                {"+01:00 Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna",TIME_ZONE_TYPE.AMSTERDAM},
                {"+01:00 Sarajevo, Skopje, Warsaw, Zagreb",TIME_ZONE_TYPE.SARAJEVO},
                {"+01:00 Brussels, Copenhagen, Madrid, Paris",TIME_ZONE_TYPE.BRUSSELS},
                {"+01:00 Belgrade, Bratislava, Budapest, Ljubljana, Prague",TIME_ZONE_TYPE.BELGRADE},
                {"+01:00 West Central Africa",TIME_ZONE_TYPE.WST_C_AFR},
                {"+01:00 Windhoek",TIME_ZONE_TYPE.WINDHOEK},
                {"+02:00 Windhoek",TIME_ZONE_TYPE.WINDHOEK},
                {"+02:00 Athens, Bucharest",TIME_ZONE_TYPE.ATHENS},
                {"+02:00 Athens, Bucharest, Istanbul",TIME_ZONE_TYPE.ATHENS},
                {"+02:00 Istanbul",TIME_ZONE_TYPE.ISTANBUL},
                {"+03:00 Istanbul",TIME_ZONE_TYPE.ISTANBUL},
                {"+02:00 Jerusalem",TIME_ZONE_TYPE.JERUSALEM},
                {"+02:00 Cairo",TIME_ZONE_TYPE.CAIRO},
                {"+02:00 Gaza, Hebron",TIME_ZONE_TYPE.WEST_BANK},
                {"+02:00 Kaliningrad (RTZ 1)",TIME_ZONE_TYPE.RTM01},
                {"+02:00 Kaliningrad",TIME_ZONE_TYPE.RTM01},
                {"+02:00 Damascus",TIME_ZONE_TYPE.DAMASCUS},
                {"+02:00 Tripoli",TIME_ZONE_TYPE.TRIPOLI},
                {"+02:00 Harare, Pretoria",TIME_ZONE_TYPE.HARARE},
                {"+02:00 Beirut",TIME_ZONE_TYPE.BEIRUT},
                {"+02:00 Helsinki, Kyiv,Riga,Sofia,Tallinn,Vilnius",TIME_ZONE_TYPE.HELSINKI},
                {"+02:00 Eastern Europe",TIME_ZONE_TYPE.EST_EU},
                {"+02:00 Chisinau", TIME_ZONE_TYPE.EST_EU},
                {"+02:00 Minsk", TIME_ZONE_TYPE.MINSK},
                {"+03:00 Minsk", TIME_ZONE_TYPE.MINSK},
                {"+03:00 Minsk, Kaliningrad",TIME_ZONE_TYPE.KALININGRAD},
                {"+03:00 Kuwait, Riyadh",TIME_ZONE_TYPE.KUWAIT},
                {"+03:00 Nairobi",TIME_ZONE_TYPE.NAIROBI},
                {"+03:00 Baghdad",TIME_ZONE_TYPE.BAGHDAD},
                {"+03:00 Amman",TIME_ZONE_TYPE.AMMAN},
                {"+02:00 Amman",TIME_ZONE_TYPE.AMMAN},
                {"+03:30 Tehran",TIME_ZONE_TYPE.TEHRAN},
                {"+04:00 Astrakhan, Ulyanovsk",TIME_ZONE_TYPE.ASTRAKHAN},
                {"+04:00 Abu Dhabi, Muscat",TIME_ZONE_TYPE.ABU_DHABI},
                {"+04:00 Izhevsk, Samara (RTZ 3)",TIME_ZONE_TYPE.RTM03},
                {"+04:00 Izhevsk, Samara",TIME_ZONE_TYPE.RTM03},
                {"+04:00 Yerevan",TIME_ZONE_TYPE.YEREVAN},
                {"+04:00 Tbilisi",TIME_ZONE_TYPE.TBILISI},
                {"+03:00 Tbilisi",TIME_ZONE_TYPE.TBILISI},
                {"+04:00 Baku",TIME_ZONE_TYPE.BAKU},
                {"+04:00 Port Louis",TIME_ZONE_TYPE.MAURITIUS},
                {"+04:00 Moscow, St. Petersburg, Volgograd",TIME_ZONE_TYPE.MOSCOW},
                {"+03:00 Moscow, St. Petersburg, Volgograd",TIME_ZONE_TYPE.MOSCOW},
                {"+03:00 Moscow, St. Petersburg, Volgograd (RTZ 2)",TIME_ZONE_TYPE.MOSCOW},
                {"+04:30 Kabul",TIME_ZONE_TYPE.KABUL},
                {"+05:00 Islamabad, Karachi",TIME_ZONE_TYPE.ISLAMABAD},
                {"+05:00 Tashkent",TIME_ZONE_TYPE.WEST_ASIA},
                {"+05:00 Ashgabat, Tashkent",TIME_ZONE_TYPE.WEST_ASIA},
                {"+05:30 Sri Jayawardenepura",TIME_ZONE_TYPE.SRI_JAYAW},
                {"+05:30 Chennai, Kolkata, Mumbai, New Delhi",TIME_ZONE_TYPE.KOLKATA},
                {"+05:45 Kathmandu",TIME_ZONE_TYPE.KATHMANDU},
                {"+06:00 Astana",TIME_ZONE_TYPE.ASTANA},
                {"+06:00 Omsk",TIME_ZONE_TYPE.OMSK},
                {"+06:00 Dhaka",TIME_ZONE_TYPE.BANGLADESH},
                {"+06:00 Ekaterinburg",TIME_ZONE_TYPE.EKATERINB},
                {"+05:00 Ekaterinburg (RTZ 4)",TIME_ZONE_TYPE.EKATERINB},
                {"+05:00 Ekaterinburg",TIME_ZONE_TYPE.EKATERINB},
                {"+06:30 Yangon (Rangoon)",TIME_ZONE_TYPE.RANGOON},
                {"+07:00 Bangkok,Hanoi, Jakarta",TIME_ZONE_TYPE.BANGKOK},
                {"+07:00 Hovd",TIME_ZONE_TYPE.W_MONGOLIA},
                {"+07:00 Novosibirsk",TIME_ZONE_TYPE.N_CTL_ASIA},
                {"+06:00 Novosibirsk",TIME_ZONE_TYPE.N_CTL_ASIA},
                {"+06:00 Novosibirsk (RTZ 5)",TIME_ZONE_TYPE.N_CTL_ASIA},
                {"+07:00 Barnaul, Gorno-Altaysk",TIME_ZONE_TYPE.ALTAI},
                {"+08:00 Beijing, Chongqing, Hong Kong, Urumqi",TIME_ZONE_TYPE.BEIJING},
                {"+08:30 Pyongyang",TIME_ZONE_TYPE.NORTH_KOREA},
                {"+08:45 Eucla",TIME_ZONE_TYPE.AUS_CENTRAL_W},
                {"+08:00 Kuala Lumpur, Singapore",TIME_ZONE_TYPE.KUALA_LUM},
                {"+08:00 Perth",TIME_ZONE_TYPE.PERTH},
                {"+08:00 Taipei",TIME_ZONE_TYPE.TAIPEI},
                {"+08:00 Ulaanbaatar",TIME_ZONE_TYPE.ULANBTR},
                {"+08:00 Krasnoyarsk",TIME_ZONE_TYPE.KRASNOYAR},
                {"+07:00 Krasnoyarsk",TIME_ZONE_TYPE.KRASNOYAR},
                {"+07:00 Krasnoyarsk (RTZ 6)",TIME_ZONE_TYPE.KRASNOYAR},
                {"+07:00 Tomsk",TIME_ZONE_TYPE.TOMSK},
                {"+09:00 Seoul",TIME_ZONE_TYPE.SEOUL},
                {"+09:00 Chita",TIME_ZONE_TYPE.TRANSBAIKAL},
                {"+09:00 Osaka, Sapporo, Tokyo",TIME_ZONE_TYPE.TOKYO},
                {"+09:00 Irkutsk",TIME_ZONE_TYPE.IRKUTSK},
                {"+08:00 Irkutsk",TIME_ZONE_TYPE.IRKUTSK},
                {"+08:00 Irkutsk (RTZ 7)",TIME_ZONE_TYPE.IRKUTSK},
                {"+09:30 Adelaide",TIME_ZONE_TYPE.ADELAIDE},
                {"+09:30 Darwin",TIME_ZONE_TYPE.DARWIN},
                {"+10:00 Canberra, Melbourne, Sydney",TIME_ZONE_TYPE.CANBERRA},
                {"+10:00 Guam, Port Moresby",TIME_ZONE_TYPE.GUAM},
                {"+10:00 Brisbane",TIME_ZONE_TYPE.BRISBANE},
                {"+10:00 Hobart",TIME_ZONE_TYPE.HOBART},
                {"+10:30 Lord Howe Island",TIME_ZONE_TYPE.LORD_HOWE},
                {"+11:00 Sakhalin",TIME_ZONE_TYPE.SAKHALIN},
                {"+10:00 Yakutsk",TIME_ZONE_TYPE.YAKUTSK},
                {"+09:00 Yakutsk",TIME_ZONE_TYPE.YAKUTSK},
                {"+09:00 Yakutsk (RTZ 8)",TIME_ZONE_TYPE.YAKUTSK},
                {"+11:00 Solomon Is., New Caledonia",TIME_ZONE_TYPE.SOLOMON},
                {"+11:00 Chokurdakh (RTZ 10)",TIME_ZONE_TYPE.RTM10},
                {"+11:00 Chokurdakh",TIME_ZONE_TYPE.RTM10},
                {"+11:00 Norfolk Island",TIME_ZONE_TYPE.NORFOLK},
                {"+11:00 Bougainville Island",TIME_ZONE_TYPE.BOUGAINVILLE},
                {"+12:00 Anadyr, Petropavlovsk-Kamchatsky (RTZ 11)",TIME_ZONE_TYPE.RTM11},
                {"+12:00 Anadyr, Petropavlovsk-Kamchatsky",TIME_ZONE_TYPE.RTM11},
                {"+11:00 Vladivostok",TIME_ZONE_TYPE.VLADIVOST},
                {"+10:00 Vladivostok, Magadan (RTZ 9)",TIME_ZONE_TYPE.VLADIVOST},
                {"+10:00 Vladivostok",TIME_ZONE_TYPE.VLADIVOST},
                {"+12:00 Auckland, Wellington",TIME_ZONE_TYPE.AUCKLAND},
                {"+12:00 Fiji, Kamchatka, Marshall Is.",TIME_ZONE_TYPE.FIJI},
                {"+12:00 Fiji, Kamchatka, Marshall Island",TIME_ZONE_TYPE.FIJI},
                {"+12:00 Fiji",TIME_ZONE_TYPE.FIJI},
                {"+12:00 Petropavlovsk-Kamchatsky",TIME_ZONE_TYPE.KAMCHATKA},
                {"+12:00 Magadan",TIME_ZONE_TYPE.MAGADAN},
                {"+10:00 Magadan",TIME_ZONE_TYPE.MAGADAN},
                {"+11:00 Magadan",TIME_ZONE_TYPE.MAGADAN},
                {"+11:00 Magadan, Solomon Is., New Caledonia",TIME_ZONE_TYPE.MAGADAN},
                {"+12:00 Universal Coordinated Time+12",TIME_ZONE_TYPE.UTC_P12},
                {"+12:45 Chatham Islands",TIME_ZONE_TYPE.CHATHAM_ISLANDS},
                {"+13:00 Nuku'alofa",TIME_ZONE_TYPE.NUKUALOF},
                {"+13:00 Samoa",TIME_ZONE_TYPE.SAMOA},
                {"-11:00 Samoa",TIME_ZONE_TYPE.SAMOA},
                {"+14:00 Kiritimati Island",TIME_ZONE_TYPE.KIRITIMATI},
            };
        }
        /// <summary>
        /// Converts an enum value, or its name as text, into the label to show for a device. The
        /// device's supported labels are needed because one enum value can match several keys.
        /// Returns a string label, or null when no key fits both the enum value and the device
        /// list.
        /// </summary>
        public object Vo2Ui(object value, List<string> deviceTimeZones)
        {
            // Holds the parsed enum value used as the search target below.
            TIME_ZONE_TYPE timeZoneType;
            // The parse result is ignored. If the text is not a member name or a number,
            // timeZoneType keeps the enum's default (zero) value, and the search below runs for
            // that value. Numeric text such as "5" parses to the member whose underlying value is
            // 5. The parse is case-sensitive.
            Enum.TryParse(value.ToString(), out timeZoneType);
            // Stays null unless the search below finds a key.
            object readableTimeZone = null;
            try
            {
                // Scans entries in the dictionary's enumeration order and takes the first whose
                // value equals the target and whose label appears in deviceTimeZones. For example,
                // with CARACAS and a device list holding "-04:00 Caracas", the "-04:30 Caracas"
                // entry is skipped and "-04:00 Caracas" is returned. If nothing matches,
                // FirstOrDefault yields a default KeyValuePair whose Key is null. A null
                // deviceTimeZones makes Contains throw, which is caught below.
                readableTimeZone = timeZoneMap.FirstOrDefault(c => c.Value.Equals(timeZoneType) && deviceTimeZones.Contains(c.Key)).Key;
            }
            catch (Exception exception)
            {
                // The exception is logged and the result stays null, so a failed search is handled
                // like a missing label.
                logger.LogError($"Vo2Ui(): Exception caught:", exception);
            }
            // Covers both a search that found nothing and one that threw. In the throwing case
            // both log lines are written.
            if (readableTimeZone == null)
            {
                // Logs the incoming value as given, not the parsed enum, which helps spot text
                // that failed to parse.
                logger.LogError($"Vo2Ui(): the time zone is not found for device: {value}");
            }
            // Callers must handle null, since the label is not guaranteed.
            return readableTimeZone;
        }

        /// <summary>
        /// Converts a label chosen in the UI back into its enum value with a direct dictionary
        /// lookup. Returns a boxed TIME_ZONE_TYPE, or null for a null, unknown or non-string input.
        /// </summary>
        public object Ui2Vo(object value)
        {
            // A null input returns null without logging, unlike the failure cases below.
            if (value != null)
            {
                // Stays null if the lookup below fails.
                object timeZoneType = null;
                try
                {
                    // The cast requires a string. Any other type throws InvalidCastException, and
                    // a label absent from the table throws KeyNotFoundException. Both are caught
                    // below. The label must match a key exactly, including case and spacing. For
                    // example, "UTC Casablanca" gives CASABLANC, but "utc Casablanca" fails.
                    timeZoneType = timeZoneMap[((string)(value))];
                }
                catch (Exception exception)
                {
                    // Logs the rejected value so an unknown label can be traced. Execution then
                    // falls through to return null.
                    logger.LogError($"Ui2Vo(): Exception caught for value: {value}", exception);
                }
                // Either the boxed enum found in the table or null after a caught failure.
                return timeZoneType;
            }
            // Reached only when the input was null.
            return null;
        }

    }
}
