/*
 * Sends a command to the current server and returns the parsed reply. A redirect_rs reply switches
 * the server and sends the command again.
 */
using System;
using SOLLATRA.RepositoryServiceCommunicator.Command;
using SOLLATRA.RepositoryServiceCommunicator.HTTP;

namespace SOLLATRA.RepositoryServiceCommunicator
{
	class SyncExecutor
	{
		ServerInfo serverInfo;
		internal SyncExecutor(ServerInfo targetServerInfo)
		{
			serverInfo = targetServerInfo;
		}

		internal CommandResponse Execute(IRSCommand command)
		{
			RSSender sender = new RSSender(serverInfo.Address, serverInfo.Port);
			sender.SendRequest(command);
			RSReceiver receiver = new RSReceiver(sender);
			CommandResponse toReturn = receiver.ReceiveResponse();

			// The new server replaces the stored one for every later call on this executor too.
			if (String.Compare(toReturn.GetCommandName(), "redirect_rs", true) == 0)
			{
				string strAddress = toReturn.GetDataObject("address");

				int nPort = 0;
				// A missing or non-numeric port returns the redirect reply itself instead of
				// following it.
				if (!Int32.TryParse(toReturn.GetDataObject("port"), out nPort))
				{
					return toReturn;
				}

				ServerInfo newServerInfo = new ServerInfo(strAddress, nPort);
				Redirect(newServerInfo);
				return Execute(command);
			}

			return toReturn;
		}

		private void Redirect(ServerInfo newServer)
		{
			serverInfo = newServer;
		}
	}
}
