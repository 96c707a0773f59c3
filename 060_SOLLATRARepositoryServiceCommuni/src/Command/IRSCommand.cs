/*
 * Contract for a command that renders its own request body as text.
 */
namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
	internal interface IRSCommand
	{
		string BuildCommandEntityBody();
	}
}
