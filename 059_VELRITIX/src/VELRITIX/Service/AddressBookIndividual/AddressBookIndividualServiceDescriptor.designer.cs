namespace VELRITIX.Service.AddressBookIndividual {



	/// <summary>
	/// Service descriptor of VELRITIX.Service.AddressBookIndividual
	/// </summary>
	public class AddressBookIndividualServiceDescriptor : global::OBROVIK.Utility.DomainModel.ServiceRegistry.ApplicationServiceDescriptor {
		public override global::OBROVIK.Utility.DomainModel.Service.ServiceName Name => global::OBROVIK.Utility.DomainModel.Service.ServiceName.AddressBookIndividual;
		public override global::System.Collections.Generic.IEnumerable<global::OBROVIK.Utility.DomainModel.Service.OperationType> Operations {
get {
	return new global::System.Collections.Generic.List<global::OBROVIK.Utility.DomainModel.Service.OperationType> {
		// The operations 088's worker controller (this service's controller's base) runs.
		global::OBROVIK.Utility.DomainModel.Service.OperationType.GET_ADDRESS_BOOK_INDIVIDUAL, global::OBROVIK.Utility.DomainModel.Service.OperationType.SET_ADDRESS_BOOK_INDIVIDUAL,
		global::OBROVIK.Utility.DomainModel.Service.OperationType.OPERATE_ADDRESS_BOOK_INDIVIDUAL, global::OBROVIK.Utility.DomainModel.Service.OperationType.EXPORT_ADDRESS_BOOK_INDIVIDUAL,
		global::OBROVIK.Utility.DomainModel.Service.OperationType.EXPORT_PERSONAL_ADDRESS_BOOK_INDIVIDUAL, global::OBROVIK.Utility.DomainModel.Service.OperationType.EXPORT_GROUP_ADDRESS_BOOK_INDIVIDUAL,
		global::OBROVIK.Utility.DomainModel.Service.OperationType.EXPORT_ONE_TOUCH_ADDRESS_BOOK_INDIVIDUAL,
	};
}}
		public override string UriName => "address-book-individual-service";

	}
}
