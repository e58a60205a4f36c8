/*
 * Contract for filling a TemplateBase-derived template; Parse returns nothing, so its output is a
 * side effect.
 */
using OBROVIK.UnitTests.Core.Template;

namespace OBROVIK.UnitTests.Core.Parser.Abstract
{
    /// <summary>
    /// Parser interface.
    /// </summary>
    public interface IParser<T> where T: TemplateBase
    {
        void Parse(T template);
    }
}
