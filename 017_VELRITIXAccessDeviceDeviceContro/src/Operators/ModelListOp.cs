/*
 * Returns the model names registered for a firmware code. The names come from the ModelHandler
 * table rather than the device, so GetAdaptorType lists no adaptor.
 */
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ModelListOp : OperatorImpl
	{
		private const string PARAM_FIRMWARE_CODE = "firmware_code";
		private const string REPLACE_SPACE_KEY = "-@@-";
		private const string JOIN_KEY = "__--";
		private const string SPACE = " ";

		public ModelListOp()
		{
			this.propID = (int)DeviceProperty.ModelListString;
		}

		/// <summary>
		/// 初期化<br />
		/// プロパティーの初期化を行う。<br />
		/// </summary>
		/// <param name="modelName">モデル名</param>
		/// <param name="propID">プロパティID</param>
		/// <returns>常に 0</returns>
		public override int init(string modelName, int propID)
		{	
			this.modelName = modelName;
			return 0;
		}

		/// <summary>
		/// 取得可能なアダプタ名を取得する<br />
		/// </summary>
		/// <returns>取得可能アダプタ名リスト</returns>
		public override string[] GetAdaptorType()
		{
			return new string[]{ };
		}

		/// <summary>
		/// 属性の取得<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時モデル名リスト、失敗時ErrorResult</returns>
		public override RequestResult GetProperty(object idparam)
		{
			// The ArrayList grows as names are added, and the Synchronized wrapper serializes
			// access if callers share the result.
			ArrayList arrayResult = ArrayList.Synchronized(new ArrayList(1));

			// idparam must be a Hashtable that holds the code under firmware_code, otherwise the
			// cast throws.
			string firmwareCode = (string)((Hashtable)idparam)[ModelListOp.PARAM_FIRMWARE_CODE];
			string names = ModelHandler.getModelHandler().getTableData((int)propID, firmwareCode);
			if (names == null)
			{
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			// The stored string joins names with "__--". For example, "A__--__--B" yields A and B,
			// because the empty piece is dropped.
			string[] split = names.Split(new string[]{ModelListOp.JOIN_KEY}, StringSplitOptions.RemoveEmptyEntries);

			for (int i = 0; i < split.Length; i++)
			{
				arrayResult.Add(split[i]);
			}

			return new RequestResult(arrayResult);
		}
	}
}
