/// <summary>The database cache options.</summary>
internal sealed class DatabaseCacheSettingsDialog : SettingsEditorDialog
{
    public DatabaseCacheSettingsDialog(SharedServices shared)
        : base("Database Cache Options", SSMSToolsPackFeatures.DatabaseCache.DbCacheSettings.GetInstance())
    {
    }
}
