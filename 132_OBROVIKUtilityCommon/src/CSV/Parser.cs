namespace OBROVIK.Utility.Common.CSV
{
    /// <summary>
    /// Base of the parsers that turn the rows of an imported CSV file into entries.
    /// </summary>
    public abstract class Parser
    {
    }
}
