/*
 * Callbacks for a connection's lifecycle: connected, logging in with an account id and token, and
 * disconnected with a Photon status code.
 */
using ExitGames.Client.Photon;
using MMO.Client.Unity.Allevik;

namespace MMO.Client.Unity
{
	public interface IRcListener
	{
        void OnConnect();
        void OnLogining(int iAccountId, string strToken);
        void OnDisconnect(StatusCode returnCode);
	}
}
