namespace SSMSToolsPackFeatures.OeCustomFolders
{
    /// <summary>
    /// How a custom folder's name filter compares an object's name with its text.
    /// </summary>
    public enum C12ConditionTypeEnum
    {
        Equals,
        Contains,
        StartsWith,
        EndsWith,
        Like
    }
}
