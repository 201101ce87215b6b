using System;
using System.IO;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

/// <summary>
/// The add-in keeps its settings and files under the user's folders: each test run gets fresh ones, so that runs
/// neither share nor inherit them. The user has seen this version's What's New (its tests start from the setting's
/// default), so that the starts do not leave its windows open behind them: a test that reloads the general settings
/// (from a user.config that holds no version) marks it seen again.
/// </summary>
internal static class Isolation
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void FreshUserFolders()
    {
        string root = Path.Combine(Path.GetTempPath(), "ssmstools-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(root, "config")).FullName);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(root, "data")).FullName);
        SeenWhatsNew();
    }

    internal static void SeenWhatsNew()
    {
        SSMSToolsPackFeatures.General.GeneralSettings.Default().WhatsNewLastShownVersion = typeof(a).Assembly.GetName().Version.ToString();
    }
}
