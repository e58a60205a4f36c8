using System.Text;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.FieldChecker
{
    /// <summary>
    /// Checks a sub name (kana) value the way the address book parsers do: every character must
    /// encode in code page 932 as one byte, ASCII 0x20-0x7F or half-width katakana 0xA1-0xDF.
    /// An empty value passes.
    /// </summary>
    internal class SubnameChecker : ITextChecker
    {
        public bool Check(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // .NET has no code page 932 until the code-pages provider is registered.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return Encoding.GetEncoding(932).GetBytes(value).All(b => (b >= 0x20 && b <= 0x7F) || (b >= 0xA1 && b <= 0xDF));
        }
    }
}
