/*
 * Turns a request object into an XML string with XmlSerializer. The "lnm" prefix is mapped to the
 * request namespace, and the UTF-8 output goes into a memory stream that is then read back from
 * its start.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    class Serealization
    {
        public static string serialize(SerializableRequest request)
        {
            System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
            ns.Add("lnm", "www.lnm.tempuri.org");

            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings() { Encoding = Encoding.UTF8 };
            string result = "";
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (XmlWriter xw = XmlWriter.Create(memoryStream, xmlWriterSettings))
                {
                    // Built from the runtime type, so each request class is serialized using its
                    // own XML attributes.
                    XmlSerializer xmlSerializer = new XmlSerializer(request.GetType());
                    xmlSerializer.Serialize(xw, request, ns);
                    // Rewinds the stream so the reader below returns the whole document.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                }

                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    result = streamReader.ReadToEnd();
                }
            }

            return result;
        }
    }
}
