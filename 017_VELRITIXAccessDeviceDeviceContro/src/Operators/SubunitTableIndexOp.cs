/*
 * Reads the subunit table index column over Snmp with one GET and returns the integers as a
 * synchronized ArrayList in reply order. An "index" key in idparam narrows the request to row
 * hrDeviceIndex.
 */
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/*	-------------------------------------------------------------------------------------
	*	SubunitTableIndexOp
	*	-------------------------------------------------------------------------------------
	*/
	public class SubunitTableIndexOp : OperatorImpl
	{
		private const string PARAM_INDEX = "index";
		
		private int hrDeviceIndex = 1;
		
		private string key;
		private ContextData cxData;
		private bool containsIndex;

		public SubunitTableIndexOp():base()
		{
			this.propID = (int) CommandProperty.PROP_ID_SUBUNIT_TABLE_INDEX;
			key = "kcprtSubUnitTableIndex";
		}
		
		public override System.String[] GetAdaptorType()
		{
			return new System.String[]{"Snmp"};
		}
		
		private Object SubunitTableIndex
		{
			get
			{
				int stnIndex;
				int count;
				System.Collections.ArrayList stniList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(0));
				
				// Each reply element is read as an integer in order, so elements 1 and 2 give [1,
				// 2]; zero elements give an empty list.
				count = cxData.Count;
				for(int i = 0; i < count; i++){
					stnIndex = cxData.getIntegerAt(i);
					stniList.Add(stnIndex);
				}
				
				return stniList;
			}
			
		}

		public override RequestResult GetProperty(System.Object idparam)
		{
			if(!IsValid())
			{
				return null;
			}
			
			containsIndex = false;
			// The key's value is ignored; its presence alone adds hrDeviceIndex as the row to
			// fetch.
			if(idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
			{
				containsIndex = true;
			}
			
			AdaptorMessage snmpmsg = AdaptorMessage.create(this.adaptor);
			snmpmsg.Key = key;
			snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
			if(containsIndex)
			{
				snmpmsg.addIndex(hrDeviceIndex);
			}
			snmpmsg.setParameter((System.Collections.Hashtable) idparam);
			cxData = context.sendMessage(this.adaptor, this.target, snmpmsg);
			ErrorObject err = context.getError();
			if(err.Error)
			{
				return new ErrorResult(err);
			}
			
			return new RequestResult(SubunitTableIndex);
		}
	}
}
