/*
 * Reads and writes the custom media width, property 5405, through the kmprnCustomMediaSizeXDir
 * key. Whenever that returns an error, it retries on a second TemplateSizeOp keyed
 * kcprInputCustomDimXFeedDirDeclared. SetProperty first fetches a min and max pair from a
 * UiSupportedParameterOp. Under logic types 1 and 3 it pads list values to the device's current
 * length, then range-checks and adjusts each element before writing. init, SetAdaptor and
 * SetTarget forward to the fallback, so both operators address the same device.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Operators.Config;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Exceptions;
using VELRITIX.AccessDevice.DeviceController.Operators.Config.CustomSetting;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class CustomXSizeOp : TemplateSizeOp
    {
        /// <summary>
        /// Fallback for the same property ID; any new setup step added to this class must be
        /// forwarded to it too.
        /// </summary>
        private TemplateSizeOp sfSizeOper;
        private UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

        public CustomXSizeOp() 
            : base(5405, "kmprnCustomMediaSizeXDir", 1, "kmprnCustomMediaSizeUnit")
        {
            this.sfSizeOper = new TemplateSizeOp(5405, "kcprInputCustomDimXFeedDirDeclared", 1, null);
        }

        public override int init(string modelName, int propID)
        {
            // The helpers' return codes are ignored; only the base's result is returned.
            this.sfSizeOper.init(modelName, propID);
            this.parametOp.init(modelName, 2104270);

            return base.init(modelName, propID);
        }

        public override void SetAdaptor(Adaptor adaptor)
        {
            base.SetAdaptor(adaptor);
            sfSizeOper.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            base.SetTarget(target);
            sfSizeOper.SetTarget(target);
        }

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult result = base.GetProperty(idparam);
            if (result.isError())
            {
                result = sfSizeOper.GetProperty(idparam);
            }
            return result;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            // -1 marks a limit as unknown; if either stays -1 the range check below is skipped.
            int min = -1;
            int max = -1;
            
            // Get Min and Max from limit
            try
            {
                this.parametOp.SetPropertyID(2104270);

                RequestResult parameterResule = this.parametOp.GetProperty(idparam);

                if (parameterResule != null && !parameterResule.isError() &&
                    parameterResule.VectorValue.Count > 1)
                {
                    // Element 0 is the minimum and element 1 the maximum, both parsed from
                    // strings.
                    min = int.Parse((string)parameterResule.VectorValue[0]);
                    max = int.Parse((string)parameterResule.VectorValue[1]);
                }
            }
            catch
            {
                // offline, or other error: range validation is skipped
            }

            if (this.logicType == 1 || this.logicType == 3)
            {
                if (value is IList)
                {
                    int itemSize = 19;
                    
                    // 19 slots are used when the current value can't be read.
                    RequestResult value1HistoryPR = base.GetProperty(idparam);
                    if (value1HistoryPR != null && !value1HistoryPR.isError() && value1HistoryPR.VectorValue != null) 
                    {
                        itemSize = value1HistoryPR.VectorValue.Count;
                    }

                    IList valueHistoryPRList = (IList)value;
                    // Example: a 17-item list with itemSize 19 gets a null inserted at the front
                    // at i=17 and again at i=18, ending with 19 items and the originals shifted to
                    // the end; empty strings at earlier indexes become null.
                    for (int i = 0; i < itemSize; i++)
                    {
                        if (i + 1 > valueHistoryPRList.Count)
                        {
		                    valueHistoryPRList.Insert(0, null);
                        }
                        else if (valueHistoryPRList[i] != null && string.Empty == valueHistoryPRList[i].ToString())
                        {
                            valueHistoryPRList[i] = null;
                        }
                    }
                }
            }

            try
            {
                // The empty catch means a non-int element ends checking silently and the write
                // still proceeds.
                if (value is IList && min != -1 && max != -1)
                {
                    IList ml = (IList)value;
                    for (int i = 0; i < ml.Count; i++)
                    {
                        if (ml[i] != null)
                        {
                            // One out-of-range element rejects the whole write before anything is
                            // sent.
                            if (!this.IsValueInRangeWithDelta((int)ml[i], min, max))
                            {
                                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                            }

                            // Logic type 3 passes true to GetValueInRange, every other type false.
                            if (this.logicType == 3)
                            {
                                ml[i] = this.GetValueInRange((int)ml[i], min, max, true);
                            }
                            else
                            {
                                ml[i] = this.GetValueInRange((int)ml[i], min, max, false);
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            RequestResult result = base.SetProperty(idparam, value);
            if (result.isError())
            {
                // The fallback gets the list as padded and adjusted in place above.
                result = this.sfSizeOper.SetProperty(idparam, value);
            }
            return result;
        }
    }
}
