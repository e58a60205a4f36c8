// Namespaces that files of other parts name in `using` lines but take nothing from.
namespace NetGW.Utility.DomainModel.Alerts.VELVIRELHttpInterface { }
namespace NetGW.Utility.DomainModel.Auth { }
namespace NetGW.Utility.DomainModel.Gateway.GroupByDevice { }
namespace NetGW.Utility.DomainModel.SiteSystem { }
namespace NetGW.Utility.DomainModel.SystemConfiguration { }
namespace NetGW.Utility.DomainModel.VelvirelIntegration.Enum { }
