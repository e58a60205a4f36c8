// Namespaces that files of the program import (with a using directive) although, as far as their
// callers show, no type of them is used. They are declared here, without types, so that those
// using directives resolve; a type that turns out to be missing still fails where it is used.

namespace OBROVIK.Utility.Common.Abstract { }
namespace OBROVIK.Utility.Common.Addressbooks { }
namespace OBROVIK.Utility.Common.AutomaticConfiguration.Settings.Abstract { }
namespace OBROVIK.Utility.Common.ColumnFormater.Enums { }
namespace OBROVIK.Utility.Common.ConfigurationManagement { }
namespace OBROVIK.Utility.Common.Configurations.Settings { }
namespace OBROVIK.Utility.Common.Constants { }
namespace OBROVIK.Utility.Common.Constants.Language { }
namespace OBROVIK.Utility.Common.Contract { }
namespace OBROVIK.Utility.Common.Cryptography { }
namespace OBROVIK.Utility.Common.DispatcherQueue { }
namespace OBROVIK.Utility.Common.DomainModel.UserInterface { }
namespace OBROVIK.Utility.Common.Email.Concrete { }
namespace OBROVIK.Utility.Common.Exceptions { }
namespace OBROVIK.Utility.Common.ExtensionsHelpers.Dates { }
namespace OBROVIK.Utility.Common.Extentions { }
namespace OBROVIK.Utility.Common.FileStorage { }
namespace OBROVIK.Utility.Common.Helpers { }
namespace OBROVIK.Utility.Common.Http { }
namespace OBROVIK.Utility.Common.ImportExport.Enums { }
namespace OBROVIK.Utility.Common.InternalExtensions { }
namespace OBROVIK.Utility.Common.IO.Csv { }
namespace OBROVIK.Utility.Common.Ioc { }
namespace OBROVIK.Utility.Common.Json { }
namespace OBROVIK.Utility.Common.Logger { }
namespace OBROVIK.Utility.Common.Logger.Abstract { }
namespace OBROVIK.Utility.Common.Logger.Factories { }
namespace OBROVIK.Utility.Common.Logging { }
namespace OBROVIK.Utility.Common.Property { }
namespace OBROVIK.Utility.Common.Settings { }
namespace OBROVIK.Utility.Common.Tracing { }
namespace OBROVIK.Utility.Common.Utility { }
