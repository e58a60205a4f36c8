/*
 * Mutable holder for the description of one field: a length, a character set, and a second
 * character set kept in JapChKorCharacterSet. Nothing here checks the length or the set names.
 */
namespace VELRITIX.AccessDevice.UserController.ModelHandling
{
    public class FieldDescription
    {
        private int length;

        public int Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        private string characterSet;

        public string CharacterSet
        {
            get { return this.characterSet; }
            set { this.characterSet = value; }
        }

        private string japChKorCharacterSet;

        public string JapChKorCharacterSet
        {
            get { return this.japChKorCharacterSet; }
            set { this.japChKorCharacterSet = value; }
        }
    }
}
