/*
 * Reads and writes the original X size list through TemplateSizeOp, using key kmscnMediaSNsize at
 * device index 3, and hides entries whose description starts with "DP-" or "Document". GetProperty
 * removes those positions only when OriginalDescriptionOp returns a list of the same length.
 * SetProperty checks each non-null value against the UI-supported minimum and maximum and clamps
 * it. It then pads the front of the list with nulls to line it up with the description list before
 * the base writes.
 */
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class OriginalXSizeOp : TemplateSizeOp
	{	
		/// <summary>
		/// Supplies the UISupportedOriginalXSize minimum and maximum used to check set values; init
		/// prepares it.
		/// </summary>
		private readonly UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OriginalXSizeOp() : base(
			(int)DeviceProperty.OriginalXSize,  /* property */
			"kmscnMediaSNsize",    /* key */
			3,							  /* インデックス	kmscnMediaSizeIndex*/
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
			this.parametOp.init( modelName, (int)DeviceProperty.UISupportedOriginalXSize );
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
			
			// Any exception while filtering is swallowed, and the unfiltered base result is
			// returned.
			try
			{
			OriginalDescriptionOp descOp = new OriginalDescriptionOp();
			descOp.init( this.modelName, (int)DeviceProperty.OriginalDescription );
			descOp.SetAdaptor( this.adaptor );
			descOp.SetTarget( this.target );
			RequestResult descReq = descOp.GetProperty( idparam );

			if ( null != descReq && false == descReq.isError() && null != descReq.VectorValue  &&  descReq.VectorValue.Count == req.VectorValue.Count)
			{
				// Walks backward so that RemoveAt does not shift positions that are still to be
				// checked.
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
			this.parametOp.SetPropertyID( (int)DeviceProperty.UISupportedOriginalXSize );
			RequestResult minMaxReq = this.parametOp.GetProperty( idparam );

			if ( null != minMaxReq && false == minMaxReq.isError() && 1 < minMaxReq.VectorValue.Count)
			{
				// The first two entries are read as minimum and maximum. A parse failure jumps to
				// the inner catch and leaves the list unchecked.
				minimumValue = int.Parse( (string)minMaxReq.VectorValue[0] );
				maximumValue = int.Parse( (string)minMaxReq.VectorValue[1] );

				if ( value is IList && minimumValue != -1 && maximumValue != -1 )
				{
					vector = (IList)value;
					for ( int ii = 0; ii < vector.Count; ii++ )
					{
						if ( vector[ii] != null )
						{
						// Values up to DeltaSize (100) outside the range pass and are then
						// clamped. A value any farther out rejects the whole set.
						if ( !IsValueInRangeWithDelta( (int)vector[ii], minimumValue, maximumValue ) )
						{
							return new ErrorResult( Operator_Fields.OP_INVALID_PARAMETER ); 
						}
						else 
						{
							// logicType 2 keeps a clamped maximum unchanged; other logic types
							// round a value equal to the maximum, as described in GetValueInRange.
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
				// With five descriptions and a three-item list, two nulls go in at the front, so
				// the three values land on the last three positions.
				while( vector.Count < descReq.VectorValue.Count)
				{
	                //Don't allow setting to the Document Box selection, so just add null values
	                //to the front
					vector.Insert( 0, null );
				}
			}
			
			}
			catch{}
			
			// Runs even when the checks above threw, because every exception before this point is
			// caught.
			return base.SetProperty( idparam, value );
		}
	}
}
