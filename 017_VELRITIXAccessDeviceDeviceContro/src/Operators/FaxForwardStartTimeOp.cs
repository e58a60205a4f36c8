/*
 * String operator for key kmFaxForwardStartTime that accepts a value only in the exact HH:MM form
 * and returns null for anything else.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardStartTimeOp : TemplateStringOp
  {

    public FaxForwardStartTimeOp() : base(6183, "kmFaxForwardStartTime", 4) {}
  
    protected override object translateSetValue(object value) {
      bool isValid = true;
      string stringValue = value.ToString();
      isValid = isValid && (stringValue.Length == 5);
    
      // Position 2 must be a colon and all other positions digits, so "07:30" passes while "7:30"
      // already fails the length check.
      for (int i = 0; (isValid && (i < stringValue.Length)); i++) {
        if (i == 2) {
          isValid = isValid && (stringValue[i] == ':');
        } else {
          isValid = isValid && char.IsDigit(stringValue[i]);
        }
      }
    
      if (isValid) {
        // The parse runs only after the digit check, and the range check then rejects values such
        // as "24:00" or "12:60".
        int hour = int.Parse(stringValue.Substring(0, 2));
        int minutes = int.Parse(stringValue.Substring(3, 2));
        isValid = isValid && ((hour < 24) && (minutes < 60));
      }
    
      if (!isValid) {
        return null;
      }
    
      return stringValue;
    }
  }
}
