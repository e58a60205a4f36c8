// Example: the desktop host program's part in starting the multiset template editor (part 111),
// and no more. The host creates the plug-in's Activator and MsteLauncher from the add-in assembly
// by name, initializes the one and launches the other:
//   MsteHost.exe                               opens the editor's main window;
//   MsteHost.exe TEMPLATE SETTINGS FEATURE     puts the settings file SETTINGS into the template
//                                              TEMPLATE as its feature FEATURE, without a window.
using System;
using System.Collections.Generic;
using System.Reflection;
using Fenvevo.Core.Extension;
using MSTE.MultisetTemplateEditor;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        Assembly addIn = typeof(IMsteLauncher).Assembly;
        var launchArgs = new Dictionary<string, string[]>();
        if (args.Length > 0)
        {
            launchArgs["params"] = args;
        }

        var activator = (IActivator)addIn.CreateInstance("MSTE.MultisetTemplateEditorUtilites.Activator");
        activator.Initialize(launchArgs);
        var launcher = (IMsteLauncher)addIn.CreateInstance("MSTE.MultisetTemplateEditorUtilites.MsteLauncher");
        string error = launcher.Launch(launchArgs);
        if (error != null)
        {
            Console.Error.WriteLine(error);
            return 1;
        }
        return 0;
    }
}
