// Namespaces that files of the program import (with a using directive) although, as far as their
// callers show, no type of them is used. They are declared here, without types, so that those
// using directives resolve; a type that turns out to be missing still fails where it is used.

namespace OBROVIK.Utility.FeatureSupport.Abstract { }
namespace OBROVIK.Utility.FeatureSupport.Enums { }
namespace OBROVIK.FeatureSupport.DataAccess.Query { }
