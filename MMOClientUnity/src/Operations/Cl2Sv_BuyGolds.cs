/*
 * Buys golds from the lobby; on success the answer's gold and money totals replace Rc's.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class Cl2Sv_BuyGolds : MMO.Common.Operations.Cl2Sv_BuyGolds
    {
        /// <summary>
        /// Buys a golds pack with money, or with iGolds 0 adds the money of the purchase that
        /// strToken proves.
        /// </summary>
        public static Handler SendRequest(Rc rc, int iGolds, string strToken, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_iGolds = iGolds;
            oHandler.Request.m_strToken = strToken;
            // The reply is handled during a later Service call.
            rc.RequestOperation(EType.Cl2Sv_BuyGolds, oHandler, callback);
            return oHandler;
        }

        public class Handler : ClBaseOperationHandler<Request, Response>
        {
            private Rc m_rc;

            public Handler(Rc rc) :
                base(new Request(), new Response())
            {
                m_rc = rc;
            }

            public override EOpRet OnStart()
            {
                // The totals are assigned, not added, so Rc holds what the server reports. A
                // failed purchase changes nothing and still returns Success, so callers must read
                // Response.m_bSuccess to tell failure.
                if (Response.m_bSuccess)
                {
                    m_rc.Golds = Response.m_iGolds;
                    m_rc.Money = Response.m_iMoney;
                }

                return EOpRet.Success;
            }
        }
    }
}
