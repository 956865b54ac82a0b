/*
 * Asks the server to add the player with the given id to a group. SendRequest writes the id into
 * the request, queues it as EAddToGroup through rc.RequestOperation and returns the handler.
 * OnStart changes no local group data and always returns success, so any follow-up is left to the
 * optional callback.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 09.11.2017(12:28:57) </DATE_TIME>
    public class Cl2Rc_TryAddToGroup : MMO.Common.Operations.Cl2Rc_TryAddToGroup
    {
        public static Handler SendRequest(Rc rc, int iId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_id = iId;
            rc.RequestOperation(EType.EAddToGroup, oHandler, callback);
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
