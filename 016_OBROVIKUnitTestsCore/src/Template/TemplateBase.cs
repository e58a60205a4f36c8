/*
 * Reads the HTML file named by a subclass's FilePath from Template/Statics/, relative to the
 * working directory, into Base at construction.
 */
using System;
using System.IO;

namespace OBROVIK.UnitTests.Core.Template;

public abstract class TemplateBase
{
    /// <summary>
    /// This is for loading targeted template file name
    /// </summary>
    public abstract string FilePath { get; }

    /// <summary>
    /// Raw template text, which NUnitOrangeParser copies rather than edits.
    /// </summary>
    public string Base;

    private string _staticsFolderPath = "Template/Statics/";

    public TemplateBase()
    {
        // A missing or unreadable file is only logged, so construction succeeds with Base left
        // null.
        if (!File.Exists(_staticsFolderPath + FilePath))
        {
            Console.WriteLine("Input file does not exist or is invalid");
            Console.WriteLine("Input file: " + FilePath);
        }

        try
        {
            Base = File.ReadAllText(_staticsFolderPath + FilePath);
        }
        catch (Exception e)
        {
            Console.WriteLine("Cannot load template file: " + _staticsFolderPath + FilePath);
            Console.WriteLine("Exception stacks: " + e.StackTrace);
        }
    }


}
