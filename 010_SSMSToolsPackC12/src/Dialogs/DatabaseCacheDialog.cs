/// <summary>
/// The options of the database cache.
/// </summary>
public class DatabaseCacheDialog : SettingsDialog
{
    public DatabaseCacheDialog(C12Host host)
        : base("SSMS Tools Pack - Database Cache Options", SSMSToolsPackFeatures.DatabaseCache.DbCacheSettings.Default)
    {
    }
}
