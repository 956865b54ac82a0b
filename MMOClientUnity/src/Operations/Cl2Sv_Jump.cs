/*
 * Sends a jump request with no fields of its own; the reply changes nothing on the client.
 */
using System;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class Cl2Sv_Jump : MMO.Common.Operations.Cl2Sv_Jump
    {
        public static Handler SendRequest(NetGame game, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(game);
            // Queued per code, so several jumps sent before a Service call are answered in the
            // order sent, if the server has an operation registered for this code.
            game.RequestOperation(EType.Cl2Sv_Jump, oHandler, callback);
            return oHandler;
        }

        public class Handler : ClBaseOperationHandler<Request, Response>
        {
            private NetGame m_game;

            public Handler(NetGame game) :
                base(new Request(), new Response())
            {
                m_game = game;
            }

            /// <summary>
            /// Nothing changes locally on reply.
            /// </summary>
            public override EOpRet OnStart()
            {
                return EOpRet.Success;
            }
        }
    }
}
