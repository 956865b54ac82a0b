/*
 * Sends the player's yes or no answer to a server question, keyed by that question's guid.
 * SendRequest stores the guid and the boolean in the request, queues it as EServerQuestionResult
 * and returns the handler. OnStart does nothing except return success, so no local state changes.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 14.11.2017(13:24:52) </DATE_TIME>
    public class Cl2Rc_ServerQuestionResult : MMO.Common.Operations.Cl2Rc_ServerQuestionResult
    {
        public static Handler SendRequest(Rc rc, string guid, bool result, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_guid = guid;
            oHandler.Request.m_result = result;
            rc.RequestOperation(EType.EServerQuestionResult, oHandler, callback);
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
