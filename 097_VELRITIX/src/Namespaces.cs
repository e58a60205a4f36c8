// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.RowFormaters { }
namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.RowFormaters.Abstract { }
