/*
 * Finishes a vehicle upgrade on the server and settles the result locally. SendRequest stores the
 * upgrade type as a byte, the item id and whether money is used, then queues the request as
 * EEndVehicleUpgrade. OnStart works on the shared Rc.Instance, not on the stored m_rc.
 */
using System;
using MMO.Client.Unity;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;
using UnityEngine;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 12.10.2017(14:29:06) </DATE_TIME>
    public class Cl2Rc_TryEndUpgrade : MMO.Common.Operations.Cl2Rc_TryEndUpgrade
    {
        /// <DATE_TIME> 19.10.2017(14:26:54) </DATE_TIME>
        public static Handler SendRequest(Rc rc, MMO.Common.Operations.EUpgradeType eType, int iItemId, bool bUseMoney, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_upgrateType = (byte)eType;
            oHandler.Request.m_itemId = iItemId;
            oHandler.Request.m_useMoney = bUseMoney;
            rc.RequestOperation(EType.EEndVehicleUpgrade, oHandler, callback);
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
                // Money is taken from the response before the return code is checked, so it is
                // updated on failure as well.
                Rc.Instance.Money = Response.m_money;
                if (Response.m_retCode == 0)
                {
                    // When the return code is 0, the item matching ActiveUpgrade.ItemId has all
                    // five upgrade levels made non-negative. For example, -3 becomes 3 and 2 stays
                    // 2. Only the first matching item is changed, and ActiveUpgrade is then
                    // cleared.
                    foreach (var item in Rc.Instance.Items)
                    {
                        if (item.id.Value == Rc.Instance.ActiveUpgrade.ItemId)
                        {
                            item.upgrade_armor.Value = Math.Abs(item.upgrade_armor.Value);
                            item.upgrade_engine.Value = Math.Abs(item.upgrade_engine.Value);
                            item.upgrade_gun.Value = Math.Abs(item.upgrade_gun.Value);
                            item.upgrade_tower.Value = Math.Abs(item.upgrade_tower.Value);
                            item.upgrade_track.Value = Math.Abs(item.upgrade_track.Value);
                            break;
                        }
                    }
                    Rc.Instance.ActiveUpgrade = null;
                    return EOpRet.Success;
                }
                return EOpRet.Success;
            }
        }
    }
}
