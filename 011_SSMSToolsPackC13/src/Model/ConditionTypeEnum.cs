namespace SSMSToolsPackFeatures.OeCustomFolders
{
    /// <summary>How a custom folder's name-length condition compares (Query: the value is a script).</summary>
    public enum ConditionTypeEnum
    {
        EqualTo,
        LessThan,
        GreaterThan,
        Query
    }
}
