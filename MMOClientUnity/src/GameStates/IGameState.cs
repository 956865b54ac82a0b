/*
 * Contract for one client game state: it gets per-frame updates, Photon events, status changes and
 * operation responses, and hooks for when it becomes or stops being the active state.
 */
using ExitGames.Client.Photon;

namespace MMO.Client.Unity.GameStates
{
    public enum GameState
    {
        Connected,
        Disconnected,
        WaitForConnect,
        WorldEntered,
    }

    public interface IGameState
    {
        GameState State { get; }
        void OnUpdate();
        bool OnEventReceive(EventData eventData);
        bool OnStatusChanged(StatusCode statusCode);
        bool OnOperationResponse(OperationResponse operationResponse);
        void OnActivate();
        void OnDeactivate();
    }
}
