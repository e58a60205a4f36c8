/*
 * Holds one field's length value and two character-set strings, as GetFieldDescription reads them.
 */
namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    public class FieldDescription
    {
        public int Length { get; set; }
        public string CharacterSet { get; set; }
        public string JapChKorCharacterSet { get; set; }
    }
}
