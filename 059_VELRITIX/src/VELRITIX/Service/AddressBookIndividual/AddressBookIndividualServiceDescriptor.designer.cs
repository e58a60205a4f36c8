namespace VELRITIX.Service.AddressBookIndividual {



	/// <summary>
	/// Service descriptor of VELRITIX.Service.AddressBookIndividual
	/// </summary>
	public class AddressBookIndividualServiceDescriptor : global::OBROVIK.Utility.DomainModel.ServiceRegistry.ApplicationServiceDescriptor {
		public override global::OBROVIK.Utility.DomainModel.Service.ServiceName Name => global::OBROVIK.Utility.DomainModel.Service.ServiceName.AddressBookIndividual;
		public override global::System.Collections.Generic.IEnumerable<global::OBROVIK.Utility.DomainModel.Service.OperationType> Operations {
get {
	return new global::System.Collections.Generic.List<global::OBROVIK.Utility.DomainModel.Service.OperationType> {
	};
}}
		public override string UriName => "address-book-individual-service";

	}
}
