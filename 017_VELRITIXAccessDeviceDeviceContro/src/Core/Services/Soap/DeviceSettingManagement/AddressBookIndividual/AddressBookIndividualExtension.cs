using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual
{
	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_address_book_account_information_by_idRequest
	{
		private int individual_idField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_address_book_account_information_by_idResponse
	{
		private RESULT_CODE_TYPE resultField;
		private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY individual_address_book_account_informationField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY individual_address_book_account_information
		{
			get { return this.individual_address_book_account_informationField; }
			set { this.individual_address_book_account_informationField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_address_book_account_information_by_nameRequest
	{
		private string nameField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public string name
		{
			get { return this.nameField; }
			set { this.nameField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_address_book_account_information_by_nameResponse
	{
		private RESULT_CODE_TYPE resultField;
		private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] individual_address_book_account_informationField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		[XmlElement("individual_address_book_account_information")]
		public INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] individual_address_book_account_information
		{
			get { return this.individual_address_book_account_informationField; }
			set { this.individual_address_book_account_informationField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_personal_address_by_idRequest
	{
		private int idField;
		private int individual_idField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public int id
		{
			get { return this.idField; }
			set { this.idField = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_personal_address_by_idResponse
	{
		private RESULT_CODE_TYPE resultField;
		private PERSONAL_ADDRESS_ENTRY personal_addressField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public PERSONAL_ADDRESS_ENTRY personal_address
		{
			get { return this.personal_addressField; }
			set { this.personal_addressField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_personal_address_by_nameRequest
	{
		private string nameField;
		private int individual_idField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public string name
		{
			get { return this.nameField; }
			set { this.nameField = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_personal_address_by_nameResponse
	{
		private RESULT_CODE_TYPE resultField;
		private PERSONAL_ADDRESS_ENTRY[] personal_addressField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		[XmlElement("personal_address")]
		public PERSONAL_ADDRESS_ENTRY[] personal_address
		{
			get { return this.personal_addressField; }
			set { this.personal_addressField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_group_address_by_idRequest
	{
		private int idField;
		private int individual_idField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public int id
		{
			get { return this.idField; }
			set { this.idField = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_group_address_by_idResponse
	{
		private RESULT_CODE_TYPE resultField;
		private GROUP_ADDRESS_ENTRY group_addressField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public GROUP_ADDRESS_ENTRY group_address
		{
			get { return this.group_addressField; }
			set { this.group_addressField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_group_address_by_nameRequest
	{
		private string nameField;
		private int individual_idField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public string name
		{
			get { return this.nameField; }
			set { this.nameField = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class search_individual_group_address_by_nameResponse
	{
		private RESULT_CODE_TYPE resultField;
		private GROUP_ADDRESS_ENTRY[] group_addressField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		[XmlElement("group_address")]
		public GROUP_ADDRESS_ENTRY[] group_address
		{
			get { return this.group_addressField; }
			set { this.group_addressField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_address_book_account_information_countRequest
	{
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_address_book_account_information_countResponse
	{
		private RESULT_CODE_TYPE resultField;
		private int countField;
		private bool countFieldSpecified;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public int count
		{
			get { return this.countField; }
			set { this.countField = value; }
		}

		[XmlIgnore]
		public bool countSpecified
		{
			get { return this.countFieldSpecified; }
			set { this.countFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_address_book_account_information_listRequest
	{
		private int enumerationField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_address_book_account_information_listResponse
	{
		private RESULT_CODE_TYPE resultField;
		private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] individual_address_book_account_informationField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		[XmlElement("individual_address_book_account_information")]
		public INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] individual_address_book_account_information
		{
			get { return this.individual_address_book_account_informationField; }
			set { this.individual_address_book_account_informationField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_personal_address_countRequest
	{
		private int chain_idField;
		private bool chain_idFieldSpecified;
		private int individual_idField;

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_personal_address_countResponse
	{
		private RESULT_CODE_TYPE resultField;
		private int countField;
		private bool countFieldSpecified;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public int count
		{
			get { return this.countField; }
			set { this.countField = value; }
		}

		[XmlIgnore]
		public bool countSpecified
		{
			get { return this.countFieldSpecified; }
			set { this.countFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_personal_address_listRequest
	{
		private int enumerationField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_personal_address_listResponse
	{
		private RESULT_CODE_TYPE resultField;
		private PERSONAL_ADDRESS_ENTRY[] personal_addressField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		[XmlElement("personal_address")]
		public PERSONAL_ADDRESS_ENTRY[] personal_address
		{
			get { return this.personal_addressField; }
			set { this.personal_addressField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_group_address_countRequest
	{
		private int chain_idField;
		private bool chain_idFieldSpecified;
		private int individual_idField;

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_group_address_countResponse
	{
		private RESULT_CODE_TYPE resultField;
		private int countField;
		private bool countFieldSpecified;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public int count
		{
			get { return this.countField; }
			set { this.countField = value; }
		}

		[XmlIgnore]
		public bool countSpecified
		{
			get { return this.countFieldSpecified; }
			set { this.countFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_group_address_listRequest
	{
		private int enumerationField;
		private int chain_idField;
		private bool chain_idFieldSpecified;

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}

		public int chain_id
		{
			get { return this.chain_idField; }
			set { this.chain_idField = value; }
		}

		[XmlIgnore]
		public bool chain_idSpecified
		{
			get { return this.chain_idFieldSpecified; }
			set { this.chain_idFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class get_individual_group_address_listResponse
	{
		private RESULT_CODE_TYPE resultField;
		private GROUP_ADDRESS_ENTRY[] group_addressField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		[XmlElement("group_address")]
		public GROUP_ADDRESS_ENTRY[] group_address
		{
			get { return this.group_addressField; }
			set { this.group_addressField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class create_individual_address_book_account_information_enumerationRequest
	{
		private int numberField;

		public int number
		{
			get { return this.numberField; }
			set { this.numberField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class create_individual_address_book_account_information_enumerationResponse
	{
		private RESULT_CODE_TYPE resultField;
		private int enumerationField;
		private bool enumerationFieldSpecified;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}

		[XmlIgnore]
		public bool enumerationSpecified
		{
			get { return this.enumerationFieldSpecified; }
			set { this.enumerationFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class create_individual_personal_address_enumerationRequest
	{
		private int numberField;
		private int individual_idField;

		public int number
		{
			get { return this.numberField; }
			set { this.numberField = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class create_individual_personal_address_enumerationResponse
	{
		private RESULT_CODE_TYPE resultField;
		private int enumerationField;
		private bool enumerationFieldSpecified;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}

		[XmlIgnore]
		public bool enumerationSpecified
		{
			get { return this.enumerationFieldSpecified; }
			set { this.enumerationFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class create_individual_group_address_enumerationRequest
	{
		private int numberField;
		private int individual_idField;

		public int number
		{
			get { return this.numberField; }
			set { this.numberField = value; }
		}

		public int individual_id
		{
			get { return this.individual_idField; }
			set { this.individual_idField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class create_individual_group_address_enumerationResponse
	{
		private RESULT_CODE_TYPE resultField;
		private int enumerationField;
		private bool enumerationFieldSpecified;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}

		[XmlIgnore]
		public bool enumerationSpecified
		{
			get { return this.enumerationFieldSpecified; }
			set { this.enumerationFieldSpecified = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class destroy_individual_address_book_account_information_enumerationRequest
	{
		private int enumerationField;

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class destroy_individual_address_book_account_information_enumerationResponse
	{
		private RESULT_CODE_TYPE resultField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class destroy_individual_personal_address_enumerationRequest
	{
		private int enumerationField;

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class destroy_individual_personal_address_enumerationResponse
	{
		private RESULT_CODE_TYPE resultField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class destroy_individual_group_address_enumerationRequest
	{
		private int enumerationField;

		public int enumeration
		{
			get { return this.enumerationField; }
			set { this.enumerationField = value; }
		}
	}

	[Serializable]
	[GeneratedCode("svcutil", "4.8.3928.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
	public class destroy_individual_group_address_enumerationResponse
	{
		private RESULT_CODE_TYPE resultField;

		public RESULT_CODE_TYPE result
		{
			get { return this.resultField; }
			set { this.resultField = value; }
		}
	}
}
