/*
 * Buys a weapon by id and applies the result to the client's item list. SendRequest puts the
 * weapon id into the request and queues it as EBuyWeapon. On success, OnStart either adds a new
 * item or updates the count on items that already hold that weapon, then copies the gold and money
 * balances.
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
    public class Cl2Rc_TryBuyWeapon : MMO.Common.Operations.Cl2Rc_TryBuyWeapon
    {
        /// <DATE_TIME> 19.10.2017(14:05:42) </DATE_TIME>
        public static Handler SendRequest(Rc rc, int iWeaponId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_weaponId = iWeaponId;
            rc.RequestOperation(EType.EBuyWeapon, oHandler, callback);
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
                if (Response.m_success)
                {
                    // When m_itemId is non-negative, a new item is appended. It has empty vehicle
                    // and custom item Variants, zero upgrades and the returned count.
                    if (Response.m_itemId >= 0)
                    {
                        StaticData.item newItem = new StaticData.item();
                        newItem.id = new global::Sql2Cs.Variant<int>(Response.m_itemId);
                        newItem.vehicle_id = new global::Sql2Cs.Variant<int>();
                        newItem.weapon_id = new global::Sql2Cs.Variant<int>(Response.m_weaponId);
                        newItem.custom_item_id = new global::Sql2Cs.Variant<int>();
                        newItem.upgrade_armor = new global::Sql2Cs.Variant<int>(0);
                        newItem.upgrade_engine = new global::Sql2Cs.Variant<int>(0);
                        newItem.upgrade_gun = new global::Sql2Cs.Variant<int>(0);
                        newItem.upgrade_tower = new global::Sql2Cs.Variant<int>(0);
                        newItem.upgrade_track = new global::Sql2Cs.Variant<int>(0);
                        newItem.count = new global::Sql2Cs.Variant<int>(Response.m_count);
                        m_rc.Items.Add(newItem);
                    }
                    else
                    {
                        // When m_itemId is negative, every item whose weapon_id equals the
                        // response's weapon id gets the returned count. For example, weapon 7 with
                        // count 5 sets count 5 on each item holding weapon 7. The count is
                        // replaced, not added to.
                        foreach (var item in m_rc.Items)
                        {
                            if (item.weapon_id.Value == Response.m_weaponId)
                                item.count = new global::Sql2Cs.Variant<int>(Response.m_count);
                        }
                    }
                    m_rc.Golds = Response.m_golds;
                    m_rc.Money = Response.m_money;
                }

                return EOpRet.Success;
            }
        }
    }
}
