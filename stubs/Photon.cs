// Stand-in for the Photon client types that the client's peers use: data holders and the listener
// that a peer calls back.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public enum StatusCode
    {
        Connect,
        Disconnect,
    }

    public class EventData
    {
        public byte Code;
        public Dictionary<byte, object> Parameters;
    }

    public class OperationResponse
    {
        public byte OperationCode;
        public Dictionary<byte, object> Parameters;
    }

    public interface IPhotonPeerListener
    {
        void OnOperationResponse(OperationResponse operationResponse);
        void OnStatusChanged(StatusCode statusCode);
        void OnEvent(EventData eventData);
    }
}
