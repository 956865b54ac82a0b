/*
 * Sends an attack by an item from one of its slots, with spawn point, direction, target and
 * charge; the reply changes nothing on the client.
 */
using System;
using MMO.Client.Unity.Items;
using UnityEngine;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class Cl2Sv_Attack : MMO.Common.Operations.Cl2Sv_Attack
    {
        /// <summary>
        /// Vectors are split into float components. The returned handler's callback fires when the
        /// reply comes, during a later Service call; if no operation for Cl2Sv_Attack is registered
        /// on the local server, no reply comes and the callback never runs.
        /// </summary>
        public static Handler SendRequest(NetGame game, Item item, int iSlotId, Vector3 vSpawnPos, Vector3 vDir, bool bIsMine, int iTargetItemId, int iCharge, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(game);
            oHandler.Request.m_itemId = item.Id;
            oHandler.Request.m_slotId = iSlotId;
            oHandler.Request.m_fSpawnX = vSpawnPos.x;
            oHandler.Request.m_fSpawnY = vSpawnPos.y;
            oHandler.Request.m_fSpawnZ = vSpawnPos.z;
            oHandler.Request.m_fDirX = vDir.x;
            oHandler.Request.m_fDirY = vDir.y;
            oHandler.Request.m_fDirZ = vDir.z;
            oHandler.Request.m_bIsMine = bIsMine;
            oHandler.Request.m_targetItemId = iTargetItemId;
            oHandler.Request.m_charge = iCharge;
            game.RequestOperation(EType.Cl2Sv_Attack, oHandler, callback);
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
