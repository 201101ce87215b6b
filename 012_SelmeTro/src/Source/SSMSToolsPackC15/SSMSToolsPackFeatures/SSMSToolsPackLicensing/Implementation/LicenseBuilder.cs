/// <summary>
/// Checks a stored licence key against this machine. The key's signature check lived in the licence server's
/// answer, which this add-in does not have: no key verifies here (0 = not valid).
/// </summary>
internal sealed class LicenseBuilder
{
	private readonly string machineGuid;

	public LicenseBuilder(string machineGuid)
	{
		this.machineGuid = machineGuid;
	}

	public int Validate(string licenseKey)
	{
		return 0;
	}
}
