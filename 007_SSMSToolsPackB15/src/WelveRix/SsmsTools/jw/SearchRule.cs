/*
 * Holds one text pattern with its replacement and a flag for whether the rule is in use.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration;
public class SearchRule
{
    public string Pattern = "";
    public string Replacement = "";
    public bool IsEnabled;
}
