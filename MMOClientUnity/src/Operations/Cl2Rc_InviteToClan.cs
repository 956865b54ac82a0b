/*
 * Asks the server to invite a player to a clan. SendRequest copies the given user id into the
 * request's player id field and queues it through rc.RequestOperation as EInviteToClanRequest,
 * returning the handler. OnStart leaves local clan data untouched and always returns success, so
 * any follow-up is left to the optional callback.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 14.11.2017(12:57:26) </DATE_TIME>
    public class Cl2Rc_InviteToClan : MMO.Common.Operations.Cl2Rc_InviteToClan
    {
        public static Handler SendRequest(Rc rc, int userId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_playerId = userId;
            rc.RequestOperation(EType.EInviteToClanRequest, oHandler, callback);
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
                return EOpRet.Success;
            }
        }
    }
}
