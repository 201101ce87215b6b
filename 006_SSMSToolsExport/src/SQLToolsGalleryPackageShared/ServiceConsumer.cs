/// <summary>
/// Stores the AddInConnector passed in and exposes no other members.
/// </summary>
public class ServiceConsumer
{
	private AddInConnector connector;

	public ServiceConsumer(AddInConnector connector)
	{
		this.connector = connector;
	}
}
