namespace SelmeTro;

/// <summary>
/// The string resources of the Object Explorer custom folders page (its .resources blob is absent).
/// </summary>
internal static class Resources
{
	internal static string OeCustomFolders_Feature_Name => "Object Explorer Custom Folders";

	internal static string OeCustomFolders_Feature_Disabled => "Object Explorer custom folders are disabled. Enable them in Tools > Options > SSMS Tools Pack > Object Explorer Custom Folders.";
}
