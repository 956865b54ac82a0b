/*
 * Defines the bundle purchase exchange under EBuyBundle: a request naming the order and bundle,
 * and a response carrying the outcome, items and new balances.
 */
using System.Collections.Generic;
using MMO.Common.NetData;

namespace MMO.Common.Operations
{
    public class Cl2Rc_TryBuyBundle : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EBuyBundle;
            }
        }

        #endregion

        public Cl2Rc_TryBuyBundle() : base() { }

        public class Request : OperationData
        {
            public string m_strOrder;
            public string m_strTransaction;
            /// <summary>
            /// Filled by the client with a hash of its session token joined with the order id.
            /// </summary>
            public string m_strToken;
            public int m_bundleID;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public bool m_bSuccess;
            public int m_bundleID;
            /// <summary>
            /// Keyed by item id; a null map leaves the client's item list empty.
            /// </summary>
            public Dictionary<int, SItemInfo> m_items;
            public int m_iGolds;
            public int m_iMoney;
            public Response() : base() { }
        };
    }
}
