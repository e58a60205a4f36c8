/*
 * Reads the device's based model name over SNMP, choosing the key by the operator's logical type.
 * For ProOldKMnetcsLaterProOld it tries the absolute model name and falls back to a second key on
 * error. For KMnetcsLater it reads only the second key, and all other types are reported as not
 * supported. The BasedModelName getter picks whichever slot of cxDataArray is filled, so it
 * depends on GetProperty having run.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class BasedModelNameOp : OperatorImpl
  {
    private const int INDEX_BASEDMODELNAME = 0;

    private const int INDEX_RICOHBASEDMODELNAME = 1;

    private string[] keyArray;
    private ContextData[] cxDataArray;

    public BasedModelNameOp()
      : base()
    {
      propID = 5004;
      keyArray = new string[]{
					"kcprtAbsoluteModelName",
					"rBasedModelName"
			};
    }

    public override string[] GetAdaptorType()
    {
      return new string[] { "Snmp" };
    }


    public virtual string BasedModelName
    {
      get
      {
        // Slot 0 takes priority, and slot 1 is used only when slot 0 is null. When both are null
        // the getter returns null, which toRequestResult turns into an unexpected-response error.
        int idx = -1;

        if (cxDataArray[INDEX_BASEDMODELNAME] != null)
        {
          idx = INDEX_BASEDMODELNAME;
        }
        else if (cxDataArray[INDEX_RICOHBASEDMODELNAME] != null)
        {
          idx = INDEX_RICOHBASEDMODELNAME;
        }

        if (idx == -1)
        {
          return null;
        }

        return cxDataArray[idx].getStringAt(0);
      }
    }

    public override RequestResult GetProperty(object idparam)
    {
      if (!IsValid())
      {
        return null;
      }

      // A fresh array is created on each call, so the getter cannot pick up a slot left from an
      // earlier call.
      cxDataArray = new ContextData[keyArray.Length];

      ErrorResult er = null;

      switch (logicType)
      {
        case LogicalType.ProOldKMnetcsLaterProOld:
          er = sendMessage(INDEX_BASEDMODELNAME, (Hashtable)idparam, target);

          // The fallback runs only on error. A failed first send's data is discarded, so the
          // BasedModelName getter uses the fallback result.
          if (er != null)
          {
            cxDataArray[INDEX_BASEDMODELNAME] = null;
            er = sendMessage(INDEX_RICOHBASEDMODELNAME, (Hashtable)idparam, target);

            if (er != null)
            {
              return er;
            }
          }
          break;
        case LogicalType.KMnetcsLater:
          er = sendMessage(INDEX_RICOHBASEDMODELNAME, (Hashtable)idparam, target);

          if (er != null)
          {
            return er;
          }
          break;
        // Any logical type other than these two is refused without contacting the device.
        default:
          return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
      }

      return toRequestResult();
    }

    private RequestResult toRequestResult()
    {
      RequestResult rr;
      string res = this.BasedModelName;

      if (res != null)
      {
        rr = new RequestResult(res);
      }
      else
      {
        rr = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
      }

      return rr;
    }

    private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
    {
      var am = AdaptorMessage.create(adaptor);
      am.Key = keyArray[index];
      am.setType(AdaptorMessage.GET);
      am.setParameter(idparam);

      cxDataArray[index] = context.sendMessage(adaptor, dt, am);

      ErrorObject err = context.getError();
      if (err.Error)
      {
        return new ErrorResult(err);
      }
      return null;
    }
  }
}
