/*
 * Reads the device alert table over SNMP as five parallel columns: severity level, code, group,
 * group index and location. Each column is fetched by one GET into _cxDataArray. GetProperty sends
 * the requests in column order and returns the first error, except that a failed location read is
 * tolerated. getAlertList then zips the columns into one five-value row per alert, sortAlert
 * groups the rows by code and drops ready rows, and removeDummyAlerts drops one fixed placeholder
 * row. These later steps read the fields that GetProperty sets, so they only give meaningful
 * results after it has run.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  /// <remarks>
  /// This operator is reserved for system use.
  /// Not to be public in Interface layer.
  /// </remarks>
  public class AlertValueOp : OperatorImpl
  {
    /// <summary>
    /// The three IDX_ values are used as indexes into _keyArray, so they select the severity level
    /// (0), code (1) and group (2) keys.
    /// </summary>
    const int IDX_TONEREMPTY = 2;

    const int IDX_COVEROPEN = 1;

    const int IDX_JAM = 0;

    const string PARAM_INDEX = "index";

    const int OIDNUM = 5;

    /// <summary>
    /// sortAlert orders rows by these codes: jam first, then cover open, then toner empty, then all
    /// others. Rows with CODE_READY are dropped.
    /// </summary>
    const int CODE_JAM = 8;

    const int CODE_COVEROPEN = 3;

    const int CODE_TONEREMPTY = 1101;
    const int CODE_READY = 503;

    /// <summary>
    /// These are the column positions, both in _keyArray/_cxDataArray and within each row that
    /// getAlertList builds.
    /// </summary>
    const int INDEX_SEVERITYLEVEL = 0;
    const int INDEX_CODE = 1;
    const int INDEX_GROUP = 2;
    const int INDEX_GROUPINDEX = 3;
    const int INDEX_LOCATION = 4;

    string[] _keyArray;
    ContextData[] _cxDataArray;
    bool _containsIndex;
    bool _existsLocation;

    /// <summary>
    /// sendMessage adds this index to each GET whenever _containsIndex is set.
    /// </summary>
    readonly int _hrDeviceIndex = 1;

    public AlertValueOp()
    {
      propID = 5800;
      _keyArray = new string[]{
				"prtAlertSeverityLevel",
				"prtAlertCode",
				"prtAlertGroup",
				"prtAlertGroupIndex",
                "prtAlertLocation"
			};
    }

    public override string[] GetAdaptorType()
    {
      return new string[] { "Snmp" };
    }


    public override RequestResult GetProperty(object idparam)
    {
      if (!IsValid())
      {
        return null;
      }

      _cxDataArray = new ContextData[_keyArray.Length];

      ErrorResult er = null;

      // -- Does App-IF specify Index ? -- //
      _containsIndex = false;
      // Only the presence of the key matters: sendMessage then adds _hrDeviceIndex, whatever value
      // the caller stored under the key.
      if ((idparam != null) && (((Hashtable)idparam).ContainsKey(PARAM_INDEX)))
      {
        _containsIndex = true;
      }

      // -- 0:SeverityLevel + 1:Code + 2:Group + 3:Group Indx -- //
      er = sendMessage((int)IDX_JAM, (Hashtable)idparam, target);

      if (er != null)
      {
        return er;
      }

      // -- 0:SeverityLevel + 1:Code + 2:Group + 3:Group Indx -- //
      er = sendMessage((int)IDX_COVEROPEN, (Hashtable)idparam, target);

      if (er != null)
      {
        return er;
      }

      // -- 0:SeverityLevel + 1:Code + 2:Group + 3:Group Indx -- //
      er = sendMessage((int)IDX_TONEREMPTY, (Hashtable)idparam, target);

      if (er != null)
      {
        return er;
      }

      // -- Group Index INDEX 3 -- //
      er = sendMessage(INDEX_GROUPINDEX, (Hashtable)idparam, target);

      if (er != null)
      {
        return er;
      }

      // -- Location INDEX 4 -- //
      er = sendMessage(INDEX_LOCATION, (Hashtable)idparam, target);

      // A failed location read is not returned as an error. When _existsLocation is false,
      // getAlertList fills the location column with 0 instead of reading it.
      if (er == null)
        _existsLocation = true;

      return toRequestResult();
    }

    private RequestResult toRequestResult()
    {
      RequestResult rr;
      ArrayList res = getAlertList();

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
    private ArrayList getAlertList()
    {
      // The severity column's count sets the number of rows. Every other column is read at the
      // same row positions, so all five columns are expected to hold as many entries as it does.
      int length = _cxDataArray[INDEX_SEVERITYLEVEL].Count;

      //Sort alert sorting.
      ArrayList alertList = ArrayList.Synchronized(new ArrayList(length));

      for (int i = 0; i < length; i++)
      {
        ArrayList alert = ArrayList.Synchronized(new ArrayList(OIDNUM));

        for (int j = 0; j < OIDNUM; j++)
        {
          // The 0 placeholder keeps every row at OIDNUM entries, which removeDummyAlerts requires
          // before it checks a row.
          if (!_existsLocation && (j == INDEX_LOCATION))
          {
            alert.Add(0);
            continue;
          }
          alert.Add(_cxDataArray[j].getIntegerAt(i));
        }

        alertList.Add(alert);
      }
      alertList = sortAlert(alertList);
      alertList = removeDummyAlerts(alertList);
      return alertList;

    }
    private ArrayList sortAlert(ArrayList alertList)
    {
      ArrayList alertItem = null;
      ArrayList orderedAlertList = ArrayList.Synchronized(new ArrayList(alertList.Count));

      const int MAX_ALERT_TYPE_NO = 4;

      //store Code
      int alertCode;
      // There is one bucket per group, filled in input order, so rows keep their relative order
      // within a group. Example: codes 1101, 8, 42, 3, 503 come out as 8, 3, 1101, 42, with 503
      // dropped.
      ArrayList[] tempAlertList = new ArrayList[MAX_ALERT_TYPE_NO];
      //temporal list
      for (int groupCount = 0; groupCount < MAX_ALERT_TYPE_NO; groupCount++)
        tempAlertList[groupCount] = ArrayList.Synchronized(new ArrayList(0));

      for (int i = 0; i < alertList.Count; i++)
      {
        alertItem = (ArrayList)alertList[i];
        alertCode = (int)alertItem[INDEX_CODE];
        if (CODE_READY.Equals(alertCode))
        {
          continue;
        }
        else if (CODE_JAM.Equals(alertCode))
        {
          // Jam.
          tempAlertList[0].Add(alertItem);
        }
        else if (CODE_COVEROPEN.Equals(alertCode))
        {
          // Cover open.
          tempAlertList[1].Add(alertItem);
        }
        else if (CODE_TONEREMPTY.Equals(alertCode))
        {
          // Toner empty.
          tempAlertList[2].Add(alertItem);
        }
        else
        {
          // Others.
          tempAlertList[3].Add(alertItem);
        }
      }
      for (int groupCount = 0; groupCount < MAX_ALERT_TYPE_NO; groupCount++)
        orderedAlertList.AddRange(tempAlertList[groupCount]);

      return orderedAlertList;
    }
    private ArrayList removeDummyAlerts(ArrayList alertList)
    {
      ArrayList removedAlertList = ArrayList.Synchronized(new ArrayList(alertList.Count));

      foreach (ArrayList alert in alertList)
      {
        // A row shorter than OIDNUM is kept unchecked. Otherwise the row is skipped only when all
        // five nested comparisons below match.
        if (alert.Count >= OIDNUM)
        {
          // State:4
          // Code:1
          // GroupType:10
          // GroupIndex:1
          // Location:0
          if (4.Equals(alert[INDEX_SEVERITYLEVEL]))
          {
            if (1.Equals(alert[INDEX_CODE]))
            {
              if (10.Equals(alert[INDEX_GROUP]))
              {
                if (1.Equals(alert[INDEX_GROUPINDEX]))
                {
                  if (0.Equals(alert[INDEX_LOCATION]))
                  {
                    continue;
                  }
                }
              }
            }
          }
        }
        removedAlertList.Add(alert);
      }

      return removedAlertList;
    }

    private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
    {
      var am = AdaptorMessage.create(adaptor);
      am.Key = _keyArray[index];
      am.setType(AdaptorMessage.GET);

      if (_containsIndex)
      {
        am.addIndex(_hrDeviceIndex);
      }

      am.setParameter(idparam);

      // The result is stored before the error check, so a failed send still overwrites this
      // column's slot.
      _cxDataArray[index] = context.sendMessage(adaptor, dt, am);

      ErrorObject err = context.getError();
      if (err.Error)
      {
        return new ErrorResult(err);
      }
      return null;
    }
  }

}
