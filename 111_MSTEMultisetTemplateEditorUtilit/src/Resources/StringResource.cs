namespace MSTE.MultisetTemplateEditorUtilites.Resources
{
    /// <summary>
    /// The plug-in's string table, StringResource.resx beside this file. Activator registers it
    /// with the host's resource service (ICSharpCode.Core), through which LocalizeManager finds
    /// the plug-in's texts; a ResourceManager made from this type finds the table by its full name.
    /// </summary>
    internal class StringResource
    {
    }
}
