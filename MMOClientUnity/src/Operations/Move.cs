/*
 * Sends movement input with the mover's current position; the reply changes nothing on the client.
 */
using System;
using UnityEngine;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class Move : MMO.Common.Operations.Cl2Sv_Move
    {
        /// <summary>
        /// No item id is sent, unlike LookToPoint and Cl2Sv_Attack. Each call queues one request;
        /// if the peer has an operation for Cl2Sv_Move, replies come back in order during later
        /// Service calls.
        /// </summary>
        public static Handler SendRequest(NetGame game, float movePower, float rotatePower, Vector3 pos, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(game);
            oHandler.Request.m_fMovePower = movePower;
            oHandler.Request.m_fRotatePower = rotatePower;
            oHandler.Request.m_fPositionX = pos.x;
            oHandler.Request.m_fPositionY = pos.y;
            oHandler.Request.m_fPositionZ = pos.z;
            game.RequestOperation(EType.Cl2Sv_Move, oHandler, callback);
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
