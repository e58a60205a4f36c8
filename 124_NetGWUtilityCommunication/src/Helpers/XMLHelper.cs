/*
 * Converts objects to and from XML strings with an XmlSerializer built for the type argument T.
 */
namespace NetGW.Utility.Communication.Helpers
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    public static class XMLHelper
    {
        public static string Serilize<T>(T model)
        {
            try
            {
                XmlSerializer xsSubmit = new XmlSerializer(typeof(T));

                using (StringWriter sww = new StringWriter())
                {
                    xsSubmit.Serialize(sww, model);

                    return sww.ToString();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static T Deserilize<T>(string xml)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (TextReader textReader = new StringReader(xml))
            using (XmlReader xmlReader = XmlReader.Create(textReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (T)xmlSerializer.Deserialize(xmlReader);
            }
        }
    }
}
