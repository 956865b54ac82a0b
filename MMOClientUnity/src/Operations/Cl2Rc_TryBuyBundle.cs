/*
 * Sends a bundle purchase, made of a store order id and a signature, and applies the server's
 * answer on the client. SendRequest builds a request token from the session token and the order
 * id, fills in the request and queues it as EBuyBundle. OnStart rebuilds rc.Items from the
 * returned item map through ToItem and copies the gold and money balances.
 */
using System;
using System.Collections.Generic;
using MMO.Client.Unity;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.NetData;
using MMO.Common.Operations;
using MMO.Common.Utils;
using UnityEngine;


namespace MMO.Client.Unity.Operations
{
    public class Cl2Rc_TryBuyBundle : MMO.Common.Operations.Cl2Rc_TryBuyBundle
    {
        /// <DATE_TIME> 08.11.2017(18:16:49) </DATE_TIME>
        public static Handler SendRequest(Rc rc, int bundleID, string orderId, string signature, Action<IOperationHandler, EOpRet> callback = null)
        {
            // The token is the Hash of rc.Token concatenated with orderId, so it changes whenever
            // either value changes. The signature is sent in m_strTransaction.
            string strToken = MMO.Common.Utils.String.Hash(rc.Token + orderId);

            Handler oHandler = new Handler(rc);
            oHandler.Request.m_strOrder = orderId;
            oHandler.Request.m_strTransaction = signature;
            oHandler.Request.m_strToken = strToken;
            oHandler.Request.m_bundleID = bundleID;
            rc.RequestOperation(EType.EBuyBundle, oHandler, callback);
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
                // Items is replaced with an empty list before success is checked. After a failed
                // purchase, or when the returned bundle id is unknown, the client therefore holds
                // no items.
                m_rc.Items = new List<StaticData.item>();

                if (Response.m_bSuccess)
                {
                    // Items are copied only when the returned bundle id exists in the static
                    // bundle table and the item map is present. If either check fails, the list
                    // stays empty but the balances are still updated.
                    if (StaticData.StaticDb.Instance.bundles.ContainsKey(Response.m_bundleID) && Response.m_items != null)
                    {
                        m_rc.Items.Clear();
                        foreach (int key in Response.m_items.Keys)
                        {
                            m_rc.Items.Add(ToItem(key, Response.m_items[key]));
                        }
                    }

                    m_rc.Golds = Response.m_iGolds;
                    m_rc.Money = Response.m_iMoney;
                }

                return EOpRet.Success;
            }

            /// <summary>
            /// Builds a new item with each field wrapped in a Variant. The item id comes from the
            /// map key; the count and the five upgrade levels are copied as given.
            /// </summary>
            internal static StaticData.item ToItem(int key, SItemInfo itemInfo)
            {
                StaticData.item item = new StaticData.item();
                item.id = new global::Sql2Cs.Variant<int>(key);
                // The vehicle, weapon and custom item ids also get a flag that is true when the id
                // is negative. For example, -1 gives Variant(-1, true) and 12 gives Variant(12,
                // false).
                item.vehicle_id = new global::Sql2Cs.Variant<int>(itemInfo.m_vehicleId, itemInfo.m_vehicleId < 0);
                item.upgrade_armor = new global::Sql2Cs.Variant<int>(itemInfo.m_upgradeArmor);
                item.upgrade_engine = new global::Sql2Cs.Variant<int>(itemInfo.m_upgradeEngine);
                item.upgrade_tower = new global::Sql2Cs.Variant<int>(itemInfo.m_upgradeTower);
                item.upgrade_track = new global::Sql2Cs.Variant<int>(itemInfo.m_upgradeTrack);
                item.upgrade_gun = new global::Sql2Cs.Variant<int>(itemInfo.m_upgradeGun);
                item.weapon_id = new global::Sql2Cs.Variant<int>(itemInfo.m_weaponId, itemInfo.m_weaponId < 0);
                item.custom_item_id = new global::Sql2Cs.Variant<int>(itemInfo.m_customItemId, itemInfo.m_customItemId < 0);
                item.count = new global::Sql2Cs.Variant<int>(itemInfo.m_count);
                return item;
            }
        }
    }
}
