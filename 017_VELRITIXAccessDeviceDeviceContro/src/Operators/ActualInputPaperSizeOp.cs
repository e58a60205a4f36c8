using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Actual Input Paper Size
	/// </summary>
	public class ActualInputPaperSizeOp : InputPaperSizeOpNew {

		/// <summary>
		/// Constructor
		/// </summary>
		public ActualInputPaperSizeOp() {
			// Property ID
			base.propID = 5426;
			// Key
			keyArray = new String[] {	"prtInputDimUnit",
											"prtInputMediaDimFeedDirChosen",
											"prtInputMediaDimXFeedDirChosen",
											"kcprtInputDialPaperSize",
										    "kcprtInputOtherPaperSize",
											"kcprnInputPaperSizeIndex",
											"kcprtInputMediaSelectMode"
									 };
		}
	}
}
