namespace SSMSAddins
{
    
}
