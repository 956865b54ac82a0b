/*
 * Pairs each sent operation with its reply. RequestOperation queues the handler and callback under
 * the operation's code, then passes the request parameters to the peer. When a response arrives,
 * the oldest waiting entry for that code has its response filled, its OnStart run and its callback
 * called. Subclasses decide what status changes and events mean.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using MMO.Client.Unity.LocalGame;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity
{
    /// <summary>
    /// Sends operations through its peer and hands each answer to the handler that waits for it,
    /// in the order that the operations of one type were sent.
    /// </summary>
    public abstract class OperationClient : IPhotonPeerListener
    {
        /// <summary>
        /// One FIFO per code: when two Login requests are sent in a row, the first reply goes to
        /// the first handler and the second reply to the second.
        /// </summary>
        private Dictionary<byte, Queue<ActiveOperationData>> m_activeOperations = new Dictionary<byte, Queue<ActiveOperationData>>();

        protected OperationClient(PeerLocalServer peer)
        {
            Peer = peer;
            // The peer holds one listener, so building another client over the same peer takes the
            // replies away from this one.
            Peer.Listener = this;
        }

        protected PeerLocalServer Peer { get; private set; }

        public void Service()
        {
            Peer.Service();
        }

        public void RequestOperation(EType eType, IOperationHandler handler, Action<IOperationHandler, EOpRet> callback)
        {
            ActiveOperationData data = new ActiveOperationData();
            data.m_handler = handler;
            data.m_finishCallback = callback;

            byte code = (byte)eType;
            if (!m_activeOperations.ContainsKey(code))
            {
                m_activeOperations.Add(code, new Queue<ActiveOperationData>());
            }
            m_activeOperations[code].Enqueue(data);

            Peer.OpCustom(code, handler.RequestData.ToParameters());
        }

        public void OnOperationResponse(OperationResponse operationResponse)
        {
            Queue<ActiveOperationData> queue;
            if (!m_activeOperations.TryGetValue(operationResponse.OperationCode, out queue) || queue.Count == 0)
                return;

            ActiveOperationData data = queue.Dequeue();
            data.m_handler.ResponseData.FromParameters(operationResponse.Parameters);
            EOpRet ret = data.m_handler.OnStart();
            if (data.m_finishCallback != null)
            {
                data.m_finishCallback(data.m_handler, ret);
            }
        }

        public abstract void OnStatusChanged(StatusCode statusCode);

        public abstract void OnEvent(EventData eventData);
    }
}
