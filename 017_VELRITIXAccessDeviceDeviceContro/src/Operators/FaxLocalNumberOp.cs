/*
 * Writes one or more local fax numbers, using each number's one-based position in the input as its
 * port index. On the second path (logicType 1), the base key is swapped for kmFaxPortPrivateTel at
 * init. The second number is sent only on that path, and only if the firmware query succeeds;
 * otherwise an OP_NOT_SUPPORTED error takes its place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{

  public class FaxLocalNumberOp : TemplateStringArrayOp
  {

    public FaxLocalNumberOp() : base(6153, "kmFaxPrivateTel", 4) {}

    protected override object translateSetValue(object value) {
      if (value is string) {
        value = value.ToString().Trim();
      }
    
      // An empty or whitespace-only string is sent as "\0" instead of an empty value.
      if (string.Empty.Equals(value.ToString())) {
        return "\0";
      }
    
      return value;
    }
  
    public override int init(string modelName, int propID) {
      int result = base.init(modelName, propID);
    
      if (logicType == 1) {
        SetKey("kmFaxPortPrivateTel");
      }
    
      return result;
    }
  
    public override RequestResult SetProperty(object idparam, object value) {
      RequestResult rReq = new RequestResult();
      string index = "index";
      ErrorResult errorFwFax = null;
      List<RequestResult> listRequests = new List<RequestResult>();
    
      // Only a non-string collection is accepted; a single string or a scalar returns null.
      if (((value is string) 
          || !(value is IEnumerable))) {
        return null;
      }
    
      // The firmware query runs only when exactly two numbers are given, and an empty firmware
      // value counts as unsupported.
      if (((IEnumerable) value).Cast<object>().Count() == 2) {
        FaxPort2FirmwareOp op = new FaxPort2FirmwareOp();
        op.init(modelName, 5312);
        op.SetAdaptor(adaptor);
        op.SetTarget(target);
        RequestResult res = op.GetProperty(null);
      
        if (((res == null) 
            || res.isError() 
            || string.IsNullOrEmpty(res.getValue().ToString()))) {
          errorFwFax = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
      }
    
      int i = 0;
      Hashtable paramIndex = ((Hashtable) (idparam));
    
      foreach (object number in ((IEnumerable) value)) {
        // The counter advances before the null check, so a skipped null entry still uses up its
        // position: in [a, null, c], c is sent with index 3.
        i++;
      
        if (number == null) {
          continue;
        }
      
        if (logicType == 1) {
          if ((i == 2) && (errorFwFax != null)) {
            listRequests.Add(errorFwFax);
            continue;
          }
        
          // The index is written into the caller's own Hashtable, which is then passed on to
          // base.SetProperty.
          paramIndex[index] = i;
        } else if (i == 2) {
          listRequests.Add(errorFwFax ?? new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED));
          continue;
        }
      
        listRequests.Add(base.SetProperty(paramIndex, number));
      }
    
      // When any per-number result is an error, the full list is returned as the extended error
      // object.
      bool hasErrors = listRequests.Where(res => res.isError()).Count() > 0;
    
      if (hasErrors || (errorFwFax != null)) {
        rReq.IsExtendedResult = true;
        rReq.ExtendedErrorObject = new ArrayList(listRequests);
      }
    
      if (hasErrors) {
        return rReq;
      }
    
      return toRequestResult(true);
    }
  }
}
