/// <summary>
/// The options of the database cache.
/// </summary>
public class DatabaseCacheDialog : C12SettingsDialog
{
    public DatabaseCacheDialog(C12Host host)
        : base("SSMS Tools Pack - Database Cache Options", SSMSToolsPackFeatures.DatabaseCache.C12DbCacheSettings.Default)
    {
    }
}
