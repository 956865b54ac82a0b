using MMO.Client.Unity;
using MMO.Client.Unity.Allevik;
using MMO.Client.Unity.LocalGame;
using UnityEngine;

namespace Allevik
{
    /// <summary>
    /// The client's start: when its object wakes it creates Rc over the local server and connects
    /// it, then services it every frame. Set m_listener before the object is active.
    /// </summary>
    public class RcClient : MonoBehaviour
    {
        public IRcListener m_listener;

        public static RcClient Instance { get; private set; }

        public Rc Rc { get; private set; }

        void Awake()
        {
            Instance = this;
            Rc = new Rc(m_listener, new PeerLocalServer());
            Rc.Connect();
        }

        void Update()
        {
            Rc.Service();
        }
    }
}
