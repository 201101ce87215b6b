namespace SSMSAddins
{

}
