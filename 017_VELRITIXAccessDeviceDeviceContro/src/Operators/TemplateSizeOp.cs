/*
 * Adds unit handling for size arrays to TemplateIntArrayOp. Before every get or set, CheckUnit
 * reads the unit key and sets isUnitInMM when the unit value is 4. When that flag is set, read
 * values are divided by 2.54 and set values are multiplied by 2.54. Subclasses use
 * IsValueInRangeWithDelta and GetValueInRange to validate and clamp values before a write.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class TemplateSizeOp : TemplateIntArrayOp
	{
		/// <summary>
		/// Tolerance of 100 on each side of the range, used by IsValueInRangeWithDelta.
		/// </summary>
		private const int DeltaSize = ( 10 * 10 );
		private const double InchToMm = 2.54;
		private const double MmToInch = 0.39370078740157477;
		private bool isUnitInMM = false;
		private string unitKey = "kmprnCustomMediaSizeUnit";

		public TemplateSizeOp(int propId, string key, int deviceIndex, string unitKey)
			: base( propId, key, deviceIndex)
		{
			this.unitKey = unitKey;
			this.UseIndexes = true;
		}

		public void CheckUnit( object idparam )
		{
			
			// Reset first, so a failed unit read leaves values unconverted.
			this.isUnitInMM = false;
			if ( this.unitKey != null )
			{
				ContextData cx = null;

				RequestResult req = this.sendMessage(ref cx, this.unitKey, this.deviceIndex, null, (Hashtable)idparam, this.target, null );
				if ( null == req || false == req.isError() )
				{
					if ( cx.getIntAt( 0 ) == 4 ) //kmUnitSystemInMM
					{
						this.isUnitInMM = true;
					}					
				}
			}
		}

		public override RequestResult GetProperty( object idparam )
		{
			this.CheckUnit( idparam );
			return base.GetProperty( idparam );
		}
		
		public override RequestResult SetProperty( object idparam, object value )
		{
			this.CheckUnit( idparam );
			return base.SetProperty( idparam, value );
		}
		
		protected override void parseSetValue( ref object o )
		{
			base.parseSetValue( ref o );
			if ( this.isUnitInMM && null != o && o  is int )
			{
				// For example, 1000 becomes round(2540.0) = 2540 when the unit is millimetres.
				int val = (int)Math.Round( (int)o * InchToMm );
				o = val;
			}
		}

		/// <summary>
		/// データの変換を行い、値を得る。
		/// </summary>
		/// <param name="val">返ってきた値</param>
		/// <returns>変換が完了した値</returns>
		protected override object convertGetValue(int val)
		{
			if (val == -1)
			{
				return null;
			}
			if (this.isUnitInMM)
			{
				// For example, a reading of 2540 in millimetres becomes round(1000.0) = 1000; -1
				// has already been mapped to null above.
				val = (int)Math.Round(val * MmToInch);
			}
			return val;
		}

		/// <summary>
		/// 与えられた値が２つの数値の範囲内にあるか調べます。
		/// </summary>
		/// <param name="value">与えられた値</param>
		/// <param name="minimumValue">最小値</param>
		/// <param name="maximumValue">最大値</param>
		/// <returns>true:範囲内、false:範囲外</returns>
		protected bool IsValueInRangeWithDelta( int value, int minimumValue, int maximumValue )
		{
			if ( value >= minimumValue - DeltaSize && value <= maximumValue + DeltaSize )
			{
				return true;//INRANGE;
			}

			return false;//OUTOFRANGE;
		}
		/// <summary>
		/// 与えられた値が２つの数値の範囲内にあるか調べます。
		/// </summary>
		/// <param name="value">与えられた値</param>
		/// <param name="minimumValue">最小値</param>
		/// <param name="maximumValue">最大値</param>
		/// <returns>
		/// 与えられた値が範囲外でかつ、
		/// それが最小値よりも小さい時には、最小値に変更が行われます。
		/// それが最大値よりも大きい時には、最大値へ変更が行われます。
		/// </returns>
		protected int GetValueInRange( int value, int minimumValue, int maximumValue, bool skipRounding)
		{
			// A value below the minimum returns the minimum directly and skips the rounding step.
			if ( value < minimumValue )
			{
				return minimumValue;
			}
			if ( value > maximumValue )
			{
				value = maximumValue;
			}
			
			// Without skipRounding, a value at the maximum is scaled by 2.54 and rounded to
			// thousands, then scaled back. A maximum of 17000 gives round(43.18) = 43 and then
			// (int)(43000 / 2.54) = 16929, so the result can fall just below the maximum.
			if ( !skipRounding && value == maximumValue)
			{
				value = (int)Math.Round(value * InchToMm / 1000.0);
				value = (int)(value * 1000.0/ InchToMm);
			}

			return value;
		}
	}
}
