/*
 * Keeps the lobby connection's state and the account data that operation handlers such as Login
 * and Cl2Sv_BuyGolds fill in. Connect marks the state WAITING_FOR_CONNECT and asks the peer to
 * connect. The peer later reports through OnStatusChanged, which moves the state to CONNECT or
 * DISCONNECT and tells the listener if one is set.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using MMO.Client.Unity.LocalGame;

namespace MMO.Client.Unity.Allevik
{
    /// <summary>
    /// The link to the lobby server, and the account state that the operations' handlers read and
    /// write.
    /// </summary>
    public class Rc : OperationClient
    {
        public class UpgradeInfo
        {
            public int ItemId { get; set; }
        }

        /// <summary>
        /// Set by each constructor call, so it points at the most recently built Rc.
        /// </summary>
        public static Rc Instance { get; private set; }

        public Rc(IRcListener listener, PeerLocalServer peer)
            : base(peer)
        {
            Instance = this;
            Listener = listener;
            ConnectState = ERcConnectState.DISCONNECT;
            // Empty collections and a clan id of -1 stand until a successful login replaces them,
            // so readers before login get no nulls here.
            Friends = new Dictionary<int, string>();
            Items = new List<StaticData.item>();
            ClanId = -1;
        }

        public IRcListener Listener { get; private set; }
        public ERcConnectState ConnectState { get; private set; }

        public string Token { get; set; }
        public int AccountId { get; set; }
        public string UserName { get; set; }
        public int Money { get; set; }
        public int Golds { get; set; }
        public int Xp { get; set; }
        public Dictionary<int, string> Friends { get; set; }
        public List<StaticData.item> Items { get; set; }
        public int ClanId { get; set; }
        public object ClanInfo { get; set; }
        public UpgradeInfo ActiveUpgrade { get; set; }

        public Action<Dictionary<string, string>> OnReciveOtherAcc;

        public void Connect()
        {
            // The state stays WAITING_FOR_CONNECT until the peer's next Service reports the
            // connection.
            ConnectState = ERcConnectState.WAITING_FOR_CONNECT;
            Peer.Connect();
        }

        public override void OnStatusChanged(StatusCode statusCode)
        {
            if (statusCode == StatusCode.Connect)
            {
                ConnectState = ERcConnectState.CONNECT;
                if (Listener != null)
                    Listener.OnConnect();
            }
            else
            {
                // Any status other than Connect counts as a disconnect.
                ConnectState = ERcConnectState.DISCONNECT;
                if (Listener != null)
                    Listener.OnDisconnect(statusCode);
            }
        }

        /// <summary>
        /// The lobby's answers come as operation responses; no lobby event is handled.
        /// </summary>
        public override void OnEvent(EventData eventData)
        {
        }
    }
}
