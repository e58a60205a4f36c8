using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Media Operator
	/// </summary>
	public class TemplateMediaOp : TemplateIntMapOp
	{
		/// <summary>
		/// Used only for reading the supported media ID list in LoadKeys.
		/// </summary>
		private UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="propId">property</param>
		/// <param name="key">adaptor</param>
		/// <param name="deviceIndex">Device Index</param>
		/// <param name="enumType">Enum</param>
		public TemplateMediaOp(int propId, string key, int deviceIndex, Type enumType) : base( propId, key, deviceIndex, enumType, String.Empty )
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="propId">property</param>
		/// <param name="key">adaptor</param>
		/// <param name="deviceIndex">Device Index</param>
		public TemplateMediaOp(int propId, string key, int deviceIndex ) : this( propId, key, deviceIndex, null)
		{
		}

		/// <summary>
		/// キーを加工する
		/// </summary>
		/// <param name="key">キー</param>
		/// <returns>加工済みキー</returns>
        protected override string convertKeyString( String key )
		{
			// The key is passed through KeyStringHelper before being used as an adaptor key.
			return KeyStringHelper.Convert( key );
		}

		/// <summary>
		/// 初期化<br />
		/// プロパティーの初期化を行う。<br />
		/// </summary>
		/// <param name="modelName">モデル名</param>
		/// <param name="propID">プロパティID</param>
		/// <returns>成功時０、失敗時－１</returns>
		public override int init( string modelName, int propID )
		{
			// The parameter source is initialised with the same propID. LoadKeys then switches it
			// to SupportMediaID.
			this.parametOp.init( modelName, propID );
			return base.init( modelName, propID );
		}

		/// <summary>
		/// Keyの取得
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時null、失敗時ErrorResult</returns>
		public override RequestResult LoadKeys(object idparam)
		{	
			ArrayList keys = null;

			// The key list comes from the supported media ID property, not from this operator's
			// own property.
			this.parametOp.SetPropertyID((int)DeviceProperty.SupportMediaID);
			RequestResult req = this.parametOp.GetProperty(idparam);

			// A device error is passed straight back. No keys are added in that case.
			if (null != req && req.isError())
			{
				return req;
			}
			else
			{
				keys = req.getValue() as ArrayList;
			}

			if (null != keys)
			{
				// The position in the list becomes the key's index, so a null entry leaves a gap
				// rather than shifting later keys.
				for(int i = 0; i < keys.Count; i++)
				{
					string getKey = keys[i] != null ? keys[i].ToString() : null;
					if (getKey != null)
					{
						this.AddKey(i, getKey);
					}
				}
			}

			if (!req.isError())
			{
				// On success, null is returned, as the contract for LoadKeys requires.
				return null;
			}
			else 
			{
				return req;
			}
		}
	}
}
