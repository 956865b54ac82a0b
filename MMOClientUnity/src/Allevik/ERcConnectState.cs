/*
 * Connection states with fixed numeric values 0, 1 and 2, so casts to and from int stay stable.
 */
namespace MMO.Client.Unity.Allevik
{
	public enum ERcConnectState
	{
		DISCONNECT = 0,
		WAITING_FOR_CONNECT = 1,
		CONNECT = 2,
	}
}
