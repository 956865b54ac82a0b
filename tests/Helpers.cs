/*
 * Test helpers that play the server's side of the client's traffic. Listener logs connection and
 * login callbacks as strings in Heard and keeps the items it is told of. Probe, registered on a
 * PeerLocalServer by Listen, keeps the request its handler starts with. Server.Sent registers a
 * probe, lets the caller send, runs client.Service once and checks the completion handler, while
 * Answer and Event push a response or event straight into an IPhotonPeerListener. Output captures
 * console text, and parallel test runs are off for the whole assembly, so tests that share the
 * stubs' static state and the swapped Console writer never overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExitGames.Client.Photon;
using MMO.Client.Unity;
using MMO.Client.Unity.Items;
using MMO.Client.Unity.LocalGame;
using MMO.Client.Unity.World.Objects;
using MMO.Common;
using MMO.Common.NetData;
using MMO.Common.Operations;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MMO.Tests
{
    /// <summary>
    /// Records what the client tells its listeners.
    /// </summary>
    public class Listener : IRcListener, IGameListener
    {
        /// <summary>
        /// Entries keep call order and are fixed words or the login's account id and token; for
        /// example, OnLogining(7, "abc") adds "login 7 abc".
        /// </summary>
        public List<string> Heard = new List<string>();
        public List<Item> Items = new List<Item>();

        public void OnConnect() { Heard.Add("connect"); }
        public void OnLogining(int iAccountId, string strToken) { Heard.Add("login " + iAccountId + " " + strToken); }
        public void OnDisconnect(StatusCode returnCode) { Heard.Add("disconnect"); }

        /// <summary>
        /// Debug logging is reported as off, and both log methods discard their message, so log
        /// calls leave no trace in Heard.
        /// </summary>
        public bool IsDebugLogEnabled { get { return false; } }
        public void LogDebug(NetGame game, string message) { }
        public void LogError(NetGame game, string message) { }
        public void OnConnect(NetGame game) { Heard.Add("game connect"); }
        public void OnSpawnLocalPlayer(NetGame game, Item item, string strPrefabName, Vector3 pos) { }
        public void OnDisconnect(NetGame game, StatusCode returnCode) { Heard.Add("game disconnect"); }
        public void OnItemAdded(NetGame game, Item item) { Items.Add(item); }
        public void OnItemRemoved(NetGame game, Item item) { }
        public void OnSceneObjectAdded(SceneObjectWrapper so) { }
        public void ShowKillInfo(NetGame game, string killer, string target) { }
        public void OnGameEnd(int iWinnerTeam, List<PlayerInfo> arPlayersInfo) { }
        public void OnGameRulerEvent(NetGame game, int iEvent, System.Collections.Hashtable param) { }
        public void OnGameRulesPropertyChanged(NetGame game, string name, object value) { }
        public void OnPlaterGameResult(NetGame game, PlayerGameResult data) { }
        public void OnPlayerDamageInfo(Item caster, EChunks chunk) { }
    }

    /// <summary>
    /// Plays a server's operation on the local peer: it keeps the request that reached the peer
    /// and answers with an empty response.
    /// </summary>
    public class Probe<TRequest> : BaseOperation where TRequest : OperationData, new()
    {
        private EType m_type;
        /// <summary>
        /// This stays null until a handler of this probe starts, then holds the Request of the
        /// handler that started last.
        /// </summary>
        public TRequest Received;

        public Probe(EType type) { m_type = type; }

        public override EType OpType { get { return m_type; } }

        public override IOperationHandler CreateHandler() { return new Handler(this); }

        private class Handler : ClBaseOperationHandler<TRequest, OperationData>
        {
            private Probe<TRequest> m_probe;

            public Handler(Probe<TRequest> probe) : base(new TRequest(), new OperationData()) { m_probe = probe; }

            public override EOpRet OnStart()
            {
                // Keeps the handler's Request, so after the client's Service the test can inspect
                // what was sent.
                m_probe.Received = Request;
                return EOpRet.SUCCESS;
            }
        }
    }

    public static class Server
    {
        /// <summary>
        /// Sends through the client's peer to a probe and returns the request that the peer got;
        /// the callback must run with the handler that was sent.
        /// </summary>
        public static TRequest Sent<TRequest>(PeerLocalServer peer, OperationClient client, EType type, Func<Action<IOperationHandler, EOpRet>, IOperationHandler> send)
            where TRequest : OperationData, new()
        {
            Probe<TRequest> probe = Listen<TRequest>(peer, type);
            IOperationHandler called = null;
            IOperationHandler sent = send((handler, ret) => called = handler);
            // A single Service pass must both deliver the request to the probe and complete the
            // callback; if the callback came later, called would still be null and the Same
            // assertion would fail.
            client.Service();
            Assert.Same(sent, called);
            return probe.Received;
        }

        public static Probe<TRequest> Listen<TRequest>(PeerLocalServer peer, EType type) where TRequest : OperationData, new()
        {
            Probe<TRequest> probe = new Probe<TRequest>(type);
            peer.AddOperation(probe);
            return probe;
        }

        /// <summary>
        /// Answers as the lobby server would, through the listener callback that the peer calls.
        /// </summary>
        public static void Answer(IPhotonPeerListener client, EType type, OperationData response)
        {
            OperationResponse answer = new OperationResponse();
            answer.OperationCode = (byte)type;
            answer.Parameters = response.ToParameters();
            // Calls the listener directly, so the answer is handled at once on the test's thread,
            // with no peer or Service call in between.
            client.OnOperationResponse(answer);
        }

        public static void Event(IPhotonPeerListener client, EEventType type, OperationData data)
        {
            EventData eventData = new EventData();
            eventData.Code = (byte)type;
            eventData.Parameters = data.ToParameters();
            client.OnEvent(eventData);
        }

        public static string Output(Action action)
        {
            // The current writer is saved so that the finally block restores it even when action
            // throws; otherwise later output would keep going to this StringWriter.
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            // This is reached only when action did not throw, and holds everything written to
            // Console.Out meanwhile, newlines included.
            return writer.ToString();
        }
    }
}
