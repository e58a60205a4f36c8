// Namespaces that files of other parts name in `using` lines but take nothing from.
namespace VELRITIX.Analytics.DataModel.Reports.Chunks { }
