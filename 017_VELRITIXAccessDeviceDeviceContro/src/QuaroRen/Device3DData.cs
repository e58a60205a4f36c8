/*
 * Holds per-device data for a 3D object as public fields that callers fill and read directly;
 * nothing here checks or links them. Vendor id, printer id, option flag, alert string index and
 * fDistance start at -1. AlertString and ToString only read the fields to build a text form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace VELRITIX.AccessDevice.DeviceController.QuaroRen
{
	/// <summary>
	/// 3Dオブジェクト用のデバイスデータエンティティクラス。
	/// </summary>
	public sealed class Device3DData
	{
		/// <summary>
		/// デバイスが保持するオブジェクトの名称．モデルファイルに記録されている名称．
		/// </summary>
		public ArrayList lstSubUnitNames;
		/// <summary>
		/// 該当デバイスのIDを示す文字列
		/// </summary>
		public string sDeviceId;
		/// <summary>
		/// 該当デバイスのベンダーIDを示す数値
		/// </summary>
		public int nVenderId = -1;
		/// <summary>
		/// 該当デバイスのプリンタID
		/// </summary>
		public int nPrinterId = -1;
		public string sDocProcessor;
		public string sDuplexer;
		/// <summary>
		/// 該当デバイスのオプションフラグ
		/// </summary>
		public int nOptionFlag = -1;
		/// <summary>
		/// アラート表示中か否かを示す数値
		/// </summary>
		public int nAlertIdx;
		/// <summary>
		/// 該当デバイスのアラート情報を保持する配列．
		/// </summary>
		public List<List<string>> lstAlertTables;
		/// <summary>
		/// デバイスが保持するアラートを示す文字列
		/// </summary>
		public int nAlertStringIdx = -1;
		/// <summary>
		/// モーションIDを表す文字列
		/// </summary>
		public string sMotionID;
		/// <summary>
		/// カメラIDを表す文字列
		/// </summary>
		public string sCameraID;
		/// <summary>
		/// ボタンIDを表す文字列
		/// </summary>
		public string sButtonID;
		/// <summary>
		/// バルーンタイトルIDを表す文字列
		/// </summary>
		public string sBlnTitleID;
		/// <summary>
		/// バルーンボディIDを表す文字列
		/// </summary>
		public string sBlnBodyID;
		/// <summary>
		/// 新規モジュールか否か
		/// </summary>
		public bool bNewModule;
		/// <summary>
		/// デバイスが保持するアラートを詳細に表現した情報
		/// </summary>
		public List<string> lstStatusCode;
		/// <summary>
		/// Builds text from the alert tables and status codes. For tables [["a","b"]] and codes
		/// ["x"] it gives "Alerts Count = 1, Alerts = {[a, b, ]StatusCode = [x]}", with no
		/// separator before StatusCode.
		/// </summary>
		public string AlertString {
			get {
				StringBuilder buf = new StringBuilder();
				// When there are no alert tables, the status codes are not printed at all, even if
				// lstStatusCode has entries.
				if (lstAlertTables == null) {
					buf.Append("Alerts = null");
				} else {
					buf.Append("Alerts Count = ").Append(lstAlertTables.Count);
					buf.Append(", Alerts = {");
					for (int i = 0; i < lstAlertTables.Count; i++) {
						buf.Append("[");
						for (int j = 0; j < lstAlertTables[i].Count; j++) {
							buf.Append(lstAlertTables[i][j]).Append(", ");
						}
						buf.Append("]");
					}
					// A null or empty status list prints "StatusCode = null"; both branches close
					// the brace opened for the alerts.
					if (lstStatusCode == null || lstStatusCode.Count <= 0) {
						buf.Append("StatusCode = null");
						buf.Append("}");
					} else {
						buf.Append("StatusCode = ");
						for (int i = 0; i < lstStatusCode.Count; i++) {
							buf.Append("[");
							buf.Append(lstStatusCode[i]);
							buf.Append("]");
						}
						buf.Append("}");
					}
				}
				return buf.ToString();
			}
		}
		public string sModelName;
		public int nColorSet;
		public string sImgFullPath;
		public int hWnd3D;
		/// <summary>
		/// fDistance.
		/// </summary>
		public float fDistance = -1;
		/// <summary>
		/// このオブジェクトの文字列表現を取得する．
		/// </summary>
		/// <returns>このエンティティが保持している全情報の文字列表現</returns>
		public override string ToString()
		{
			// Only the ids, option flag, alert indexes and AlertString appear here. Names, paths,
			// the motion, camera, button and balloon ids, nColorSet, hWnd3D and fDistance are left
			// out.
			StringBuilder buf = new StringBuilder();

			buf.Append("DeviceId = ").Append(sDeviceId);
			buf.Append(", VenderId = ").Append(nVenderId);
			buf.Append(", PrinterId = ").Append(nPrinterId);
			buf.Append(", OptionFlag = ").Append(nOptionFlag);
			buf.Append(", AlertIdx = ").Append(nAlertIdx);
			buf.Append(", AlertStringIdx = ").Append(nAlertStringIdx);
			buf.Append(", ").Append(AlertString);

			return buf.ToString();
		}
	}
}
