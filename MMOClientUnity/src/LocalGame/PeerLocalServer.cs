/*
 * Answers operations locally instead of over a network. OpCustom only queues a request. Service
 * first reports a pending connect, then drains the queue: each request runs through the handler of
 * its registered operation, the response goes to Listener, and then the events raised meanwhile
 * are flushed. Listener is a single slot, so the OperationClient built over this peer last
 * receives everything. Gold and money load from PlayerPrefs, change in memory, and persist only
 * when WriteToDb runs.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using MMO.Common;
using MMO.Common.NetData;
using UnityEngine;

namespace MMO.Client.Unity.LocalGame
{
    /// <summary>
    /// The offline server on the player's machine. Requests are queued and handled when it is
    /// serviced: each registered operation answers, then the events that it raised are delivered.
    /// An operation without a handler here gets no answer. Gold and money are kept in PlayerPrefs.
    /// </summary>
    public class PeerLocalServer
    {
        /// <summary>
        /// Keyed by the byte of each operation's OpType; AddOperation with a type already present
        /// replaces the earlier one.
        /// </summary>
        private Dictionary<byte, BaseOperation> m_operations = new Dictionary<byte, BaseOperation>();
        private Queue<LocalOperationData> m_requests = new Queue<LocalOperationData>();
        /// <summary>
        /// Filled by SendEvent2Client and emptied only inside Service after a response, so events
        /// added while no request is queued wait until a later request is handled.
        /// </summary>
        private List<OperationData> m_events = new List<OperationData>();
        private bool m_bConnecting;
        private int m_nextItemId = 1;

        public int m_gold;
        public int m_money;

        public PeerLocalServer()
        {
            m_gold = PlayerPrefs.GetInt("gold", 0);
            // On first run with nothing saved, the player starts with 0 gold and 500 money.
            m_money = PlayerPrefs.GetInt("money", 500);
            Token = Guid.NewGuid().ToString("N");
            Items = new Dictionary<int, ItemSubscribed>();

            AddOperation(new RC.Login(this));
            AddOperation(new RC.Cl2Sv_BuyGolds(this));
            AddOperation(new SV.EnterToWorld(this));
            AddOperation(new SV.TryPickUp(this));
        }

        public IPhotonPeerListener Listener { get; set; }
        public string Token { get; private set; }

        /// <summary>
        /// A new item id on each read.
        /// </summary>
        public int NextItemId { get { return m_nextItemId++; } }

        /// <summary>
        /// The world's items by item id.
        /// </summary>
        public Dictionary<int, ItemSubscribed> Items { get; private set; }

        public void AddOperation(BaseOperation operation)
        {
            m_operations[(byte)operation.OpType] = operation;
        }

        public void AddMoney(int money)
        {
            m_money += money;
        }

        public void AddGold(int gold)
        {
            m_gold += gold;
        }

        public void WriteToDb()
        {
            PlayerPrefs.SetInt("gold", m_gold);
            PlayerPrefs.SetInt("money", m_money);
            PlayerPrefs.Save();
        }

        public void AddSvItem(ItemSubscribed item)
        {
            Items[item.m_itemId] = item;
        }

        /// <summary>
        /// The event's code is its class's name in EEventType.
        /// </summary>
        public void SendEvent2Client(OperationData data)
        {
            m_events.Add(data);
        }

        public void Connect()
        {
            // The status is reported on the next Service call, before any queued request in that
            // call.
            m_bConnecting = true;
        }

        public void OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters)
        {
            LocalOperationData data = new LocalOperationData();
            data.m_customOpCode = customOpCode;
            data.m_customOpParameters = customOpParameters;
            m_requests.Enqueue(data);
        }

        public void Service()
        {
            if (m_bConnecting)
            {
                m_bConnecting = false;
                Listener.OnStatusChanged(StatusCode.Connect);
            }

            while (m_requests.Count > 0)
            {
                LocalOperationData data = m_requests.Dequeue();
                BaseOperation operation;
                // A request whose code has no registered operation is dropped with no response, so
                // the client's waiting handler for it never finishes.
                if (!m_operations.TryGetValue(data.m_customOpCode, out operation))
                    continue;

                IOperationHandler handler = operation.CreateHandler();
                handler.RequestData.FromParameters(data.m_customOpParameters);
                // OnStart's result is not sent; the client sees only the response parameters the
                // handler filled.
                handler.OnStart();

                OperationResponse response = new OperationResponse();
                response.OperationCode = data.m_customOpCode;
                response.Parameters = handler.ResponseData.ToParameters();
                Listener.OnOperationResponse(response);

                // Copied and cleared first, so events raised during delivery wait for the next
                // flush instead of changing the list being walked.
                OperationData[] events = m_events.ToArray();
                m_events.Clear();
                foreach (OperationData ev in events)
                {
                    EventData eventData = new EventData();
                    // The event's class name must be an EEventType name, or Enum.Parse throws; an
                    // ItemSubscribed object, for example, is sent with code
                    // (byte)EEventType.ItemSubscribed.
                    eventData.Code = (byte)(EEventType)Enum.Parse(typeof(EEventType), ev.GetType().Name);
                    eventData.Parameters = ev.ToParameters();
                    Listener.OnEvent(eventData);
                }
            }
        }
    }
}
