/*
 * Empty types used by Login's response and by the game listener's callbacks.
 */
namespace MMO.Common.NetData
{
    public class SalesInfo
    {
    }

    public class PlayerInfo
    {
    }

    public class PlayerGameResult
    {
    }

    public enum EChunks
    {
    }
}
