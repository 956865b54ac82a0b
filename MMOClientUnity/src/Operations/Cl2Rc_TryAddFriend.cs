/*
 * Sends a friend request for the player with the given id. SendRequest writes the id into the
 * request, queues it as EAddFriend through rc.RequestOperation and returns the handler. OnStart
 * updates no local friend data and always returns success, so any follow-up is left to the
 * optional callback.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 23.10.2017(14:20:52) </DATE_TIME>
    public class Cl2Rc_TryAddFriend : MMO.Common.Operations.Cl2Rc_TryAddFriend
    {
        public static Handler SendRequest(Rc rc, int iId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_id = iId;
            rc.RequestOperation(EType.EAddFriend, oHandler, callback);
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
