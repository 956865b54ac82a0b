/*
 * Buys a custom item by id and, on success, mirrors the purchase on the client. SendRequest puts
 * the id into the request and queues it as EBuyCustomItem. OnStart then appends a new item to
 * rc.Items and takes the gold and money balances from the response.
 */
using System;
using MMO.Client.Unity;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 23.10.2017(15:02:41) </DATE_TIME>
    public class Cl2Rc_TryBuyCustomItem : MMO.Common.Operations.Cl2Rc_TryBuyCustomItem
    {
        /// <DATE_TIME> 23.10.2017(18:16:49) </DATE_TIME>
        public static Handler SendRequest(Rc rc, int customItemId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_customItemId = customItemId;
            rc.RequestOperation(EType.EBuyCustomItem, oHandler, callback);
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
                // If the purchase fails, nothing changes locally and OnStart still returns
                // success. The real outcome has to be read from Response.m_success.
                if (Response.m_success)
                {
                    // The new item carries the server's item id and custom item id. Its vehicle
                    // and weapon Variants are empty and all five upgrade levels are zero. Its
                    // count is not set here.
                    StaticData.item item = new StaticData.item();
                    item.id = new global::Sql2Cs.Variant<int>(Response.m_itemId);
                    item.vehicle_id = new global::Sql2Cs.Variant<int>();
                    item.weapon_id = new global::Sql2Cs.Variant<int>();
                    item.custom_item_id = new global::Sql2Cs.Variant<int>(Response.m_customItemId);
                    item.upgrade_armor = new global::Sql2Cs.Variant<int>(0);
                    item.upgrade_engine = new global::Sql2Cs.Variant<int>(0);
                    item.upgrade_gun = new global::Sql2Cs.Variant<int>(0);
                    item.upgrade_tower = new global::Sql2Cs.Variant<int>(0);
                    item.upgrade_track = new global::Sql2Cs.Variant<int>(0);
                    m_rc.Items.Add(item);
                    m_rc.Golds = Response.m_golds;
                    m_rc.Money = Response.m_money;
                }

                return EOpRet.Success;
            }
        }
    }
}
