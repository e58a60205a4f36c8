namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// MSサポートタイプの属性を取得する
	/// </summary>
	public class MSSupportTypeOp : OperatorImpl
	{
		/// <summary>
		/// Returned as the value, not as an error, when the model has no entry.
		/// </summary>
		private const string NOT_SUPPORT = "NotSupported";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MSSupportTypeOp()
		{
			this.propID = (int)DeviceProperty.MSSupportType;

		}

		/// <summary>
		/// 取得可能なアダプタ名を取得する<br />
		/// </summary>
		/// <returns>取得可能アダプタ名リスト</returns>
		public override string[] GetAdaptorType()
		{
			return new string[]{ "Snmp" };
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
		/// 属性の取得<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時Template、未登録時NotSupported</returns>
		public override RequestResult GetProperty(object idparam)
		{
			string template = ModelHandler.getModelHandler().getTableData((int)propID, this.modelName);
			if (template != null)
			{
				return new RequestResult(template);
			}
			// A missing table entry still counts as success, and the value is "NotSupported".
			return new RequestResult(NOT_SUPPORT);
		}
	}
}
