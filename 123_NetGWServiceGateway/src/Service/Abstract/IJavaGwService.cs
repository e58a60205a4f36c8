/*
 * Reads Java gateway settings from a database path and uninstalls it, taking an Action named
 * onUninstalled.
 */
using System;

namespace NetGW.Service.Gateway.Service.Abstract
{
    internal interface IJavaGwService
    {
        JavaGwSettings ReadJavaGwSettings(string velvirelDbPath);

        bool UninstallJavaGw(string javaGwPath, Action onUninstalled);
    }
}
