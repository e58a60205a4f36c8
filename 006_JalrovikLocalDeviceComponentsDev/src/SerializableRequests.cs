/*
 * Describes request documents for XmlSerializer: each has an LnmRequest root in the lnm namespace
 * with one child naming the operation. Opening a port carries printer and port names, while
 * closing one carries a data pipe. The parameterless constructors, which XmlSerializer needs,
 * register the lnm prefix on each object's xmlns member; the constructors with arguments only fill
 * in the data and leave xmlns empty.
 */
using System.Xml.Serialization;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    [XmlRoot("LnmRequest", Namespace = "www.lnm.tempuri.org")]
    public class LnmRequestOpenPort : SerializableRequest
    {
        [XmlElement("lnm_open_port", Namespace = "www.lnm.tempuri.org")]
        public lnm_open_port lnm_open_port { get; set; }

        /// <summary>
        /// Because of this attribute, the serializer emits the prefixes in this collection as
        /// namespace declarations on the element.
        /// </summary>
        [XmlNamespaceDeclarations]
        public System.Xml.Serialization.XmlSerializerNamespaces xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();

        public LnmRequestOpenPort()
        {
            xmlns.Add("lnm", "www.lnm.tempuri.org");
        }

        /// <summary>
        /// Builds the child element from the two names.
        /// </summary>
        public LnmRequestOpenPort(string printer_name, string port_name)
        {
            this.lnm_open_port = new lnm_open_port(printer_name, port_name);
        }
    }

    public class lnm_open_port
    {
        [XmlElement("printer_name", Namespace = "www.lnm.tempuri.org")]
        public string printer_name { get; set; }
        [XmlElement("port_name", Namespace = "www.lnm.tempuri.org")]
        public string port_name { get; set; }

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();

        public lnm_open_port()
        {
            xmlns.Add("lnm", "www.lnm.tempuri.org");
        }

        public lnm_open_port(string printer_name, string port_name)
        {
            this.printer_name = printer_name;
            this.port_name = port_name;
        }
    }

    [XmlRoot("LnmRequest", Namespace = "www.lnm.tempuri.org")]
    public class LnmRequestClosePort : SerializableRequest
    {
        /// <summary>
        /// The property keeps the name lnm_open_port but holds an lnm_close_port and is written as
        /// element lnm_close_port, because the attribute sets the element name.
        /// </summary>
        [XmlElement("lnm_close_port", Namespace = "www.lnm.tempuri.org")]
        public lnm_close_port lnm_open_port { get; set; }

        [XmlNamespaceDeclarations]
        public System.Xml.Serialization.XmlSerializerNamespaces xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();

        public LnmRequestClosePort()
        {
            xmlns.Add("lnm", "www.lnm.tempuri.org");
        }

        /// <summary>
        /// Wraps the data pipe value in the close-port child element.
        /// </summary>
        public LnmRequestClosePort(string data_pipe)
        {
            this.lnm_open_port = new lnm_close_port(data_pipe);
        }
    }

    public class lnm_close_port
    {
        [XmlElement("data_pipe", Namespace = "www.lnm.tempuri.org")]
        public string data_pipe { get; set; }

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();

        public lnm_close_port()
        {
            xmlns.Add("lnm", "www.lnm.tempuri.org");
        }

        public lnm_close_port(string data_pipe)
        {
            this.data_pipe = data_pipe;
        }
    }
}
