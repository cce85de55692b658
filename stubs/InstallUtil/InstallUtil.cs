// Stand-in for installutil's uninstall: Mono's installutil runs Install for /u too. This creates the
// assembly's [RunInstaller(true)] installers and calls Install, or Uninstall with /u, on each.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

static class InstallUtil
{
    static void Main(string[] args)
    {
        bool uninstall = Array.IndexOf(args, "/u") >= 0;
        Assembly assembly = Assembly.LoadFrom(args[args.Length - 1]);
        foreach (Type type in assembly.GetTypes())
        {
            RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
            if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(type)) continue;
            Installer installer = (Installer)Activator.CreateInstance(type);
            IDictionary state = new Hashtable();
            if (uninstall) installer.Uninstall(state); else installer.Install(state);
            Console.WriteLine("{0} {1}: done.", uninstall ? "Uninstall" : "Install", type.FullName);
        }
    }
}
