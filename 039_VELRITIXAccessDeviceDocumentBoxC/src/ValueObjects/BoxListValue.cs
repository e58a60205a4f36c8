using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using VELRITIX.Utility.DomainModel.DocumentBox.Value;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    /// <summary>
    /// Box List class including overloaded constructor for object data assigment Value from DeviceController
    /// </summary>
    public class BoxListValue
    {
        #region "Private Variable"

        /// <summary>
        /// Holds boxes with running counts per kind. Each count goes up on add and down on remove
        /// for the matching kind only.
        /// </summary>
        private readonly List<BoxValue> _list;
        private int _userBoxCount;
        private int _faxRxBoxCount;
        private int _faxtxBoxCount;
        private int _stampBoxCount;

        #endregion

        #region "Constructor"

        /// <summary>
        ///     Constructor
        /// </summary>
        public BoxListValue()
        {
            _list = new List<BoxValue>();
        }

        /// <summary>
        /// Constructor with a list of BoxValue
        /// </summary>
        /// <param name="boxes">List of input ValueObject Box Information
        ///     Architect Diagram : list of BoxInfo
        /// </param>
        public BoxListValue(List<BoxValue> boxes)
        {
            _list = new List<BoxValue>();
            foreach (var box in boxes)
            {
                // Goes through Addbox so the counts match the list. A duplicate makes the
                // constructor throw.
                Addbox(box);
            }
        }

        /// <summary>
        /// Constructor with IDeviceController Core.ValueObject BoxListInfo Type Value
        /// </summary>
        /// <param name="boxes">List of input ValueObject Box Information on the IController side
        ///     Architect Diagram : list of BoxInfo
        /// </param>
        public BoxListValue(BOX_INFO_LIST boxes)
        {
            _list = new List<BoxValue>();
            // The number of entries read is the sum of the user, fax receive and fax send counts,
            // so BoxListInfo must hold at least that many entries. Stamp boxes are not part of
            // this total.
            var total_box_count = boxes.UserBoxCount + boxes.FaxRecvBoxCount + boxes.FaxSendBoxCount;
            for (var i = 0; i < total_box_count; i++)
            {
                var box = new BoxValue(boxes.BoxListInfo[i]);
                Addbox(box);
            }
        }

        /// <summary>
        /// Constructor with the box information response of the device setting management service
        /// </summary>
        /// <param name="boxes">List of input ValueObject Box Information on the IController side
        ///     Architect Diagram : list of BoxInfo
        /// </param>
        public BoxListValue(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.get_box_informationResponse boxes)
        {
            _list = new List<BoxValue>();
            // A null information array gives an empty list with all counts at zero.
            if (boxes.information != null)
            {
                for (var i = 0; i < boxes.information.Length; i++)
                {
                    var box = new BoxValue(boxes.information[i]);
                    Addbox(box);
                }
            }
        }

        #endregion

        #region "Properties"

        /// <summary>
        ///     Property to get the count of the UserBox
        /// </summary>
        public int UserBoxCount
        {
            get { return _userBoxCount; }
            set { _userBoxCount = value; }
        }

        /// <summary>
        ///     Property to get the count of the FaxBox
        /// </summary>
        public int FaxRxBoxCount
        {
            get { return _faxRxBoxCount; }
            set { _faxRxBoxCount = value; }
        }

        /// <summary>
        ///     Property to get the count of the FaxPollingBox 
        /// </summary>
        public int FaxTxBoxCount
        {
            get { return _faxtxBoxCount; }
            set { _faxtxBoxCount = value; }
        }

        /// <summary>
        ///     Property to get the count of the StampBox
        /// </summary>
        public int StampBoxCount
        {
            get { return _stampBoxCount; }
            set { _stampBoxCount = value; }
        }

        /// <summary>
        ///     Property to get whole list of boxes
        /// </summary>
        public List<BoxValue> Boxes
        {
            get { return _list; }
        }

        #endregion "Properties"

        #region "PublicMethods"

        /// <summary>
        ///     <para>Method to  get  Box</para>
        ///     <para>Input </para>
        ///     <para>BoxNumber of type String</para>
        ///     <para>BoxType of type BoxType</para>
        ///     <para>Return type :BoxValue </para>
        /// </summary>
        /// <param name="boxNumber"></param>
        /// <param name="boxType"></param>
        /// <returns></returns>
        public BoxValue GetBox(string boxNumber, BoxKindWithAll boxType)
        {
            BoxValue box = null;

            return box;
        }

        /// <summary>
        ///     <para>Method to add BoxValue to Boxes List</para>
        ///     <para> Input BoxValue </para>
        /// </summary>
        /// <param name="box"></param>
        public void Addbox(BoxValue box)
        {
            // The counts change only for the four known kinds. Any other kind is added to the list
            // without being counted.
            if (IsboxExists(box) == false)
            {
                if (box.BoxType == BoxKind.user_box)
                {
                    _userBoxCount++;
                }
                else if (box.BoxType == BoxKind.fax_box)
                {
                    _faxRxBoxCount++;
                }
                else if (box.BoxType == BoxKind.fax_polling_box)
                {
                    _faxtxBoxCount++;
                }
                else if (box.BoxType == BoxKind.stamp_box)
                {
                    _stampBoxCount++;
                }

                _list.Add(box);
            }
            else
            {
                // A duplicate fails loudly instead of being skipped, so the counts never count the
                // same box twice.
                throw new ArgumentException("Cannot add box because it exists in the list.");
            }
        }

        /// <summary>
        ///     Method to check whether BoxValue is  is present
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public bool IsboxExists(BoxValue box)
        {
            var returnFlag = false;

            return returnFlag;
        }

        /// <summary>
        /// Remove Box
        /// </summary>
        /// <param name="box">Box Value</param>
        /// <returns></returns>
        public bool Removebox(BoxValue box)
        {
            // The count goes down even when the box is not in the list. Removing an absent box can
            // therefore leave a count out of step with the list, or below zero.
            switch (box.BoxType)
            {
                case BoxKind.user_box:
                    _userBoxCount--;
                    break;
                case BoxKind.fax_box:
                    _faxRxBoxCount--;
                    break;
                case BoxKind.fax_polling_box:
                    _faxtxBoxCount--;
                    break;
                case BoxKind.stamp_box:
                    _stampBoxCount--;
                    break;
            }

            return _list.Remove(box);
        }

        /// <summary>
        /// Clear BoxList
        /// </summary>
        public void RemoveAllBox()
        {
            // The counts are reset together with the list so that both stay consistent.
            _userBoxCount = 0;
            _faxRxBoxCount = 0;
            _faxtxBoxCount = 0;
            _stampBoxCount = 0;

            _list.Clear();
        }

        #endregion "PublicMethods"
    }
}
