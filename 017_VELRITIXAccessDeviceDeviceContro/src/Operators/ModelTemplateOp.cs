/*
 * Returns the template file name for the current model. It looks up the ModelHandler table with
 * the constructor's property ID and the model name stored by init, then appends ".xml"; a missing
 * entry gives OP_UNEXPECTED_RESPONSE.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ModelTemplateOp : OperatorImpl
	{		
		public ModelTemplateOp()
		{
			this.propID = (int)DeviceProperty.ModelTemplateString;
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
			// Only the model name is kept here; the propID argument is not stored, so the
			// constructor's ID stays in use.
			this.modelName = modelName;
			return 0;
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
		/// 属性の取得<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時テンプレートファイル名、失敗時ErrorResult</returns>
		public override RequestResult GetProperty(object idparam)
		{
			string template = ModelHandler.getModelHandler().getTableData((int)propID, this.modelName);
			if (template != null)
			{
				return new RequestResult(template + ".xml");
			}
			return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		}
	}
}
