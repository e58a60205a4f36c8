/*
 * Reads and writes the original Y size list through TemplateSizeOp, using key kmscnMediaEWsize at
 * device index 3, and hides entries whose description starts with "DP-" or "Document". GetProperty
 * drops those positions when OriginalDescriptionOp returns a list of equal length. SetProperty
 * validates and clamps each non-null value against the UI-supported range. It then prepends nulls
 * so the list lines up with the full description list before the base write.
 */
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class OriginalYSizeOp : TemplateSizeOp
	{	
		/// <summary>
		/// Provides the UISupportedOriginalYSize minimum and maximum for checking set values; init
		/// prepares it.
		/// </summary>
		private readonly UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OriginalYSizeOp() : base(
			(int)DeviceProperty.OriginalYSize,  /* property */
			"kmscnMediaEWsize",    /* key */
			3,							  /* インデックス kmscnMediaSizeIndex*/
			"kmscnMediaSizeUnit") /* 単位 Unit */
		{}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="modelName">モデル名</param>
		/// <param name="propID">プロパティーID</param>
		/// <returns>成功時０，失敗時－１</returns>
		public override int init( string modelName, int propID )
		{
			this.parametOp.init( modelName, (int)DeviceProperty.UISupportedOriginalYSize );
			return base.init( modelName, propID );
		}
		/// <summary>
		/// 属性の取得
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>結果</returns>
		public override RequestResult GetProperty(object idparam)
		{
			RequestResult req = base.GetProperty( idparam );
			if ( req.isError() == true)
			{
				return req;
			}
			
			// Any exception during filtering is swallowed, and the base result is returned
			// unfiltered.
			try
			{
			OriginalDescriptionOp descOp = new OriginalDescriptionOp();
			descOp.init( this.modelName, (int)DeviceProperty.OriginalDescription );
			descOp.SetAdaptor( this.adaptor );
			descOp.SetTarget( this.target );
			RequestResult descReq = descOp.GetProperty( idparam );

			if ( null != descReq && false == descReq.isError() && null != descReq.VectorValue  &&  descReq.VectorValue.Count == req.VectorValue.Count)
			{
				// Iterates from the end so each RemoveAt leaves the remaining lower positions in
				// place.
				for( int ii = req.VectorValue.Count - 1; ii >= 0; ii--)
				{
					if ( ( (string)descReq.VectorValue[ii] ).StartsWith( "DP-" ) || ( (string)descReq.VectorValue[ii] ).StartsWith( "Document" ) )
					{
						req.VectorValue.RemoveAt( ii);
					}
				}
			}

			}
			catch{}
			return req;
		}

		public override RequestResult SetProperty(object idparam, object value)
		{
			
			try
			{
			IList vector = null;
			int minimumValue = -1;
			int maximumValue = -1;

			try
			{
			this.parametOp.SetPropertyID( (int)DeviceProperty.UISupportedOriginalYSize );
			RequestResult minMaxReq = this.parametOp.GetProperty( idparam );

			if ( null != minMaxReq && false == minMaxReq.isError() && 1 < minMaxReq.VectorValue.Count)
			{
				// The first two entries are taken as minimum and maximum. If parsing fails, the
				// inner catch skips the range check entirely.
				minimumValue = int.Parse( (string)minMaxReq.VectorValue[0] );
				maximumValue = int.Parse( (string)minMaxReq.VectorValue[1] );

				if ( value is IList && minimumValue != -1 && maximumValue != -1 )
				{
					vector = (IList)value;
					for ( int ii = 0; ii < vector.Count; ii++ )
					{
						if ( vector[ii] != null )
						{
						// Values within DeltaSize (100) of the range are accepted and clamped.
						// Anything beyond that rejects the whole set.
						if ( !IsValueInRangeWithDelta( (int)vector[ii], minimumValue, maximumValue ) )
						{
							return new ErrorResult( Operator_Fields.OP_INVALID_PARAMETER ); 
						}
						else 
						{
							// logicType 2 leaves a clamped maximum exact; other logic types pass
							// the maximum through the rounding in GetValueInRange.
							if (this.logicType == 2)
							{
								vector[ii] = GetValueInRange( (int)vector[ii], minimumValue, maximumValue, true );
							}
							else 
							{
								vector[ii] = GetValueInRange( (int)vector[ii], minimumValue, maximumValue, false );
							}
						}
						}
					}
				}
			}

			}
			catch{}
			
			bool found = false;
			OriginalDescriptionOp descOp = new OriginalDescriptionOp();
			descOp.init( this.modelName, (int)DeviceProperty.OriginalDescription );
			descOp.SetAdaptor( this.adaptor );
			descOp.SetTarget( this.target );
			RequestResult descReq = descOp.GetProperty( idparam );

			if ( null != descReq && false == descReq.isError() && null != descReq.VectorValue )
			{
				for( int ii = 0; ii < descReq.VectorValue.Count; ii++)
				{
					if ( ( (string)descReq.VectorValue[ii] ).StartsWith( "DP-" ) || ( (string)descReq.VectorValue[ii] ).StartsWith( "Document" ) )
					{
						found = true;
										}
				}
			}
			
			vector = value as IList;
			if ( found && null != vector)
			{
				// For example, six descriptions and a four-item list get two leading nulls, so the
				// values fill the last four positions.
				while( vector.Count < descReq.VectorValue.Count)
				{
	                //Don't allow setting to the Document Box selection, so just add null values
	                //to the front
					vector.Insert( 0, null );
				}
			}
			
			}
			catch{}
			
			// Reached even if earlier steps threw, since each exception above is caught.
			return base.SetProperty( idparam, value );
		}
	}
}
