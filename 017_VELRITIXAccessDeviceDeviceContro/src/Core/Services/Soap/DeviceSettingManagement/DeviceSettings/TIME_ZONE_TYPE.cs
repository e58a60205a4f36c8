namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum TIME_ZONE_TYPE
    {
        /// <remarks/>
        ABU_DHABI,

        /// <remarks/>
        ADELAIDE,

        /// <remarks/>
        ALASKA,

        /// <remarks/>
        ALEUTIAN,

        /// <remarks/>
        ALTAI,

        /// <remarks/>
        AMMAN,

        /// <remarks/>
        AMSTERDAM,

        /// <remarks/>
        ARIZONA,

        /// <remarks/>
        ASTANA,

        /// <remarks/>
        ASTRAKHAN,

        /// <remarks/>
        ATHENS,

        /// <remarks/>
        ATLN_TIME,

        /// <remarks/>
        AUCKLAND,

        /// <remarks/>
        AUS_CENTRAL_W,

        /// <remarks/>
        AZORES,

        /// <remarks/>
        BAGHDAD,

        /// <remarks/>
        BAKU,

        /// <remarks/>
        BANGKOK,

        /// <remarks/>
        BANGLADESH,

        /// <remarks/>
        BEIJING,

        /// <remarks/>
        BEIRUT,

        /// <remarks/>
        BELGRADE,

        /// <remarks/>
        BOGOT,

        /// <remarks/>
        BOUGAINVILLE,

        /// <remarks/>
        BRASILIA,

        /// <remarks/>
        BRISBANE,

        /// <remarks/>
        BRUSSELS,

        /// <remarks/>
        BUENOS_AI,

        /// <remarks/>
        CAIRO,

        /// <remarks/>
        CANBERRA,

        /// <remarks/>
        CAPE_VERD,

        /// <remarks/>
        CARACAS,

        /// <remarks/>
        CASABLANC,

        /// <remarks/>
        CHATHAM_ISLANDS,

        /// <remarks/>
        CHETUMAL,

        /// <remarks/>
        CHIHUAHUA,

        /// <remarks/>
        CTL_AMERI,

        /// <remarks/>
        CTL_BRAZIL,

        /// <remarks/>
        CTL_TIME,

        /// <remarks/>
        CUBA,

        /// <remarks/>
        DAMASCUS,

        /// <remarks/>
        DARWIN,

        /// <remarks/>
        DATELINE,

        /// <remarks/>
        EASTER_ISLAND,

        /// <remarks/>
        EKATERINB,

        /// <remarks/>
        ESTN_TIME,

        /// <remarks/>
        EST_EU,

        /// <remarks/>
        FIJI,

        /// <remarks/>
        GMT,

        /// <remarks/>
        GREENLAND,

        /// <remarks/>
        GREENWICH,

        /// <remarks/>
        GUAM,

        /// <remarks/>
        HAITI,

        /// <remarks/>
        HARARE,

        /// <remarks/>
        HAWAII,

        /// <remarks/>
        HELSINKI,

        /// <remarks/>
        HOBART,

        /// <remarks/>
        INDIANA,

        /// <remarks/>
        IRKUTSK,

        /// <remarks/>
        ISLAMABAD,

        /// <remarks/>
        ISTANBUL,

        /// <remarks/>
        JERUSALEM,

        /// <remarks/>
        KABUL,

        /// <remarks/>
        KALININGRAD,

        /// <remarks/>
        KAMCHATKA,

        /// <remarks/>
        KATHMANDU,

        /// <remarks/>
        KIRITIMATI,

        /// <remarks/>
        KOLKATA,

        /// <remarks/>
        KRASNOYAR,

        /// <remarks/>
        KUALA_LUM,

        /// <remarks/>
        KUWAIT,

        /// <remarks/>
        LA_PAZ,

        /// <remarks/>
        LORD_HOWE,

        /// <remarks/>
        MAGADAN,

        /// <remarks/>
        MARQUESAS,

        /// <remarks/>
        MAURITIUS,

        /// <remarks/>
        MEXICO_CI,

        /// <remarks/>
        MID_ATLAN,

        /// <remarks/>
        MINSK,

        /// <remarks/>
        MONTEVIDEO,

        /// <remarks/>
        MOSCOW,

        /// <remarks/>
        MTAIN_TIM,

        /// <remarks/>
        NAIROBI,

        /// <remarks/>
        NEWFOUND,

        /// <remarks/>
        NORFOLK,

        /// <remarks/>
        NORTH_KOREA,

        /// <remarks/>
        NUKUALOF,

        /// <remarks/>
        N_CTL_ASIA,

        /// <remarks/>
        OMSK,

        /// <remarks/>
        PARAGUAY,

        /// <remarks/>
        PERTH,

        /// <remarks/>
        PFIC_MEXICO,

        /// <remarks/>
        PFIC_TIME,

        /// <remarks/>
        RANGOON,

        /// <remarks/>
        RTM01,

        /// <remarks/>
        RTM03,

        /// <remarks/>
        RTM10,

        /// <remarks/>
        RTM11,

        /// <remarks/>
        SAINT_PIERRE,

        /// <remarks/>
        SAKHALIN,

        /// <remarks/>
        SALVADOR,

        /// <remarks/>
        SAMOA,

        /// <remarks/>
        SANTIAGO,

        /// <remarks/>
        SARAJEVO,

        /// <remarks/>
        SASKATCHE,

        /// <remarks/>
        SA_EAST,

        /// <remarks/>
        SEOUL,

        /// <remarks/>
        SOLOMON,

        /// <remarks/>
        SRI_JAYAW,

        /// <remarks/>
        TAIPEI,

        /// <remarks/>
        TBILISI,

        /// <remarks/>
        TEHRAN,

        /// <remarks/>
        TOCANTINS,

        /// <remarks/>
        TOKYO,

        /// <remarks/>
        TOMSK,

        /// <remarks/>
        TRANSBAIKAL,

        /// <remarks/>
        TRIPOLI,

        /// <remarks/>
        TURKS_CAICOS,

        /// <remarks/>
        ULANBTR,

        /// <remarks/>
        UTC,

        /// <remarks/>
        UTC_M02,

        /// <remarks/>
        UTC_M08,

        /// <remarks/>
        UTC_M09,

        /// <remarks/>
        UTC_M11,

        /// <remarks/>
        UTC_P12,

        /// <remarks/>
        VLADIVOST,

        /// <remarks/>
        WEST_ASIA,

        /// <remarks/>
        WEST_BANK,

        /// <remarks/>
        WINDHOEK,

        /// <remarks/>
        WST_C_AFR,

        /// <remarks/>
        W_MONGOLIA,

        /// <remarks/>
        YAKUTSK,

        /// <remarks/>
        YEREVAN,
    }
}
