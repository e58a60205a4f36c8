namespace NetGW.Service.Gateway.Service.Abstract
{
    /// <summary>
    /// Settings of a Java gateway read from its database (see <see cref="IJavaGwService"/>).
    /// No caller reads a setting yet, so it carries none.
    /// </summary>
    internal class JavaGwSettings
    {
    }
}
