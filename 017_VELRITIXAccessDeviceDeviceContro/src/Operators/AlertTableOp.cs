using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property 5803: the alert table of the printer (Printer MIB prtAlertTable, hrDeviceIndex 1),
    /// one row per alert with the columns in table order: severity level, training level, group,
    /// group index, location, code (integers) and description (text), as the alerts extractor
    /// reads them. Read only.
    /// </summary>
    public class AlertTableOp : OperatorImpl
    {
        private const int DescriptionColumn = 6;

        private static readonly string[] Keys =
        {
            "prtAlertSeverityLevel", "prtAlertTrainingLevel", "prtAlertGroup", "prtAlertGroupIndex",
            "prtAlertLocation", "prtAlertCode", "prtAlertDescription"
        };

        public AlertTableOp()
        {
            propID = 5803;
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            ContextData[] columns = new ContextData[Keys.Length];
            for (int column = 0; column < Keys.Length; column++)
            {
                AdaptorMessage message = AdaptorMessage.create(adaptor);
                message.Key = Keys[column];
                message.setType(AdaptorMessage.GET);
                message.addIndex(AIOConst.HR_DEVICE_INDEX);
                message.setParameter((Hashtable)idparam);
                columns[column] = context.sendMessage(adaptor, target, message);
                ErrorObject error = context.getError();
                if (error.Error)
                {
                    return new ErrorResult(error);
                }
            }

            ArrayList rows = new ArrayList();
            for (int row = 0; row < columns[0].Count; row++)
            {
                ArrayList alert = new ArrayList();
                for (int column = 0; column < Keys.Length; column++)
                {
                    alert.Add(column == DescriptionColumn ? columns[column].getStringAt(row) : (object)columns[column].getIntegerAt(row));
                }

                rows.Add(alert);
            }

            return new RequestResult(rows);
        }
    }
}
