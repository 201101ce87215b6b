/// <summary>The context entry the formatter's settings carry for the authentication prompt text.</summary>
internal static class PromptForAuthentication
{
    public const string PromptAuthenticationMessageContextKey = "PromptAuthenticationMessage";

    public const string PromptTextLocalizationMessage = "Enter the credentials for the connection.";
}
