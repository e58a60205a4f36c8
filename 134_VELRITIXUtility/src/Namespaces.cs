// Namespaces that files of the program import (with a using directive) although, as far as their
// callers show, no type of them is used, or only types whose contents the callers do not reveal
// (see the notes). They are declared here, without types, so that those using directives
// resolve; a type that is missing still fails where it is used.

namespace VELRITIX.Utility.Common.Certificates { }
namespace VELRITIX.Utility.Common.Communications.Exceptions { }
namespace VELRITIX.Utility.Common.Constants { }
namespace VELRITIX.Utility.Common.Converter { }
namespace VELRITIX.Utility.Common.Extension { }
namespace VELRITIX.Utility.Common.Extensions { }
namespace VELRITIX.Utility.Common.Logging.Concrete { }

// GenProperty (device property numbers cast to int and sent to the device) is used from here;
// its values are not known from the callers.
namespace VELRITIX.Utility.Common.NullSafe { }
namespace VELRITIX.Utility.Common.Utils { }
namespace VELRITIX.Utility.DeviceStatusSnapshot.Abstract { }
namespace VELRITIX.Utility.Diagnostics { }
namespace VELRITIX.Utility.Domain.Core { }
namespace VELRITIX.Utility.Extensions { }
namespace VELRITIX.Utility.Logger.DockerLogger { }
namespace VELRITIX.Utility.Param { }
namespace VELRITIX.Utility.Param.SpecialSettings { }

namespace VELRITIX.Utility.RemoteMaintenance.Exceptions { }
namespace VELRITIX.Utility.RemoteMaintenance.Extensions { }
namespace VELRITIX.Utility.Common.BaseUtilities { }
