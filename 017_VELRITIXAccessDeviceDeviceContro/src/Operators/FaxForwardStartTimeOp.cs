namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardStartTimeOp : TemplateStringOp
  {

    public FaxForwardStartTimeOp() : base(6183, "kmFaxForwardStartTime", 4) {}
  
    /// <summary>
    /// Accepts only "HH:MM" with two digits each side, hour 0-23 and minute 0-59, e.g. "07:30";
    /// anything else returns null.
    /// </summary>
    protected override object translateSetValue(object value) {
      bool flag = true;
      string stringValue = value.ToString();
      flag = flag && (stringValue.Length == 5);
    
      for (int i = 0; (flag && (i < stringValue.Length)); i++) {
        if (i == 2) {
          flag = flag && (stringValue[i] == ':');
        } else {
          flag = flag && char.IsDigit(stringValue[i]);
        }
      }
    
      // Parsing is safe here because every non-colon character was checked to be a digit.
      if (flag) {
        int hour = int.Parse(stringValue.Substring(0, 2));
        int minutes = int.Parse(stringValue.Substring(3, 2));
        flag = flag && ((hour < 24) && (minutes < 60));
      }
    
      if (!flag) {
        return null;
      }
    
      return stringValue;
    }
  }
}
