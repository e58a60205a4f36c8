/*
 * IPP attribute value tags written before each attribute name and value.
 */
namespace VELRITIX.Worker.TcpSendData.Controller
{
    public enum IppTag
    {
        Keyword = 0x44,
        NameWithoutLanguage = 0x42,
        uri = 0x45,
        CharacterSet = 0x47,
        NaturalLanguage = 0x48
    }
}
