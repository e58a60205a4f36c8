/*
 * String operator for key kmFaxPrivateID that keeps the ID as exactly four digits, padding on
 * input and on output.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{

  public class FaxLocalIdOp : TemplateStringOp
  {

    public FaxLocalIdOp() : base(6152, "kmFaxPrivateID", 4) {}

    protected override object translateSetValue(object value) {
      bool isValid = true;
      string stringValue = value.ToString();
    
      // Short input is left-padded with zeros, so "12" becomes "0012"; longer input is never
      // shortened, so "12345" fails the length check below.
      while (stringValue.Length < 4) {
        stringValue = "0" + stringValue;
      }
    
      isValid = isValid && (stringValue.Length == 4);
    
      for (int i = 0; (isValid && (i < stringValue.Length)); i++) {
        isValid = isValid && char.IsDigit(stringValue[i]);
      }
    
      // A null return means the value is rejected.
      if (!isValid) {
        return null;
      }
    
      return stringValue;
    }
  
    public override RequestResult GetProperty(object idparam) {
      RequestResult rr = base.GetProperty(idparam);
    
      if (((rr != null) 
          && (!rr.isError() 
          && (rr.getValue() != null)))) {
        // An empty stored value is reported as "0000"; a shorter one is padded the same way, so
        // "7" reads back as "0007".
        if (string.Empty.Equals(rr.getValue())) {
          rr.setValue("0000");
        } else {
          string aux = rr.getValue().ToString();
        
          while (aux.Length < 4) {
            aux = "0" + aux;
          }
        
          rr.setValue(aux);
        }
      }
    
      return rr;
    }
  }
}
