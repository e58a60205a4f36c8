/*
 * Writes a per-tray integer array for property 5420 through TemplateIntArrayOp. Before the write,
 * it nulls entries based on the tray names read by an inner InputTrayNameOp. That inner operator
 * is given the same adaptor, target and model name as this one, so its read goes to the same
 * device.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary>
/// InputGroupMemberOp
/// </summary>
public class InputGroupMemberOp : TemplateIntArrayOp
{
	/// <summary>
	/// Initializes a new instance of the <see cref="InputGroupMemberOp"/> class.
	/// </summary>
	public InputGroupMemberOp()
		: base(5420, "kcprtInputGroupMember", 1, typeof(On3Off4Enum))
	{
	}

	public override void SetAdaptor(Adaptor adaptor)
	{
		inputTrayNameOp.SetAdaptor(adaptor);
		base.SetAdaptor(adaptor);
	}

	public override void SetTarget(Target target)
	{
		inputTrayNameOp.SetTarget(target);
		base.SetTarget(target);
	}

	private readonly InputTrayNameOp inputTrayNameOp = new InputTrayNameOp();

	public override int init(string modelName, int propID)
	{
		// The inner operator uses property 5422, not this operator's ID.
		inputTrayNameOp.init(modelName, 5422);	
		return base.init(modelName, propID);
	}
	/// <summary>
	/// Sets the property.
	/// </summary>
	/// <param name="idparam">The idparam.</param>
	/// <param name="value">The value.</param>
	/// <returns></returns>
	public override RequestResult SetProperty(object idparam, object value)
	{
		if (idparam == null)
		{
			// A null parameter table is replaced so that the "snmp-reset" entry can be stored.
			idparam = new Hashtable();
		}
		((Hashtable)idparam)["snmp-reset"] = false;
		IList s = value as IList;
		if (s != null)
		{
			if (s.Count > 0)
			{
				RequestResult res = inputTrayNameOp.GetProperty(idparam);
				if (res is ErrorResult)
				{
					return res;
				}
				if (!(res is ErrorResult) && res.VectorValue != null && res.VectorValue.Count != 0)
				{
					// s is the same list object as value, so nulling entries here changes what
					// base.SetProperty writes. A first tray with one of these names gets no value.
					if ((string)res.VectorValue[0] == "MP Tray" || (string)res.VectorValue[0] == "Multi Purpose Tray" || (string)res.VectorValue[0] == "Bypass Tray")
						s[0] = null;
					// Values past the tray count are dropped; e.g. with 4 trays and 6 values,
					// positions 4 and 5 become null.
					for (int i= res.VectorValue.Count; i < s.Count; i++)
						s[i] = null;
				}
			}
		}
		return base.SetProperty(idparam, value);
	}

	public override RequestResult GetProperty(object idparam)
	{
		return base.GetProperty(idparam);	
	}
}
