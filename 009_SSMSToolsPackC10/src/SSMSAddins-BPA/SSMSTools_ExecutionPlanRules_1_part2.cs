namespace SSMSToolsPackFeatures.SqlEPA
{

}
