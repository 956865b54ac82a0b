/*
 * Defines the operation coded EType.EBuyWeapon. The Request sends m_weaponId as key 0. The
 * Response returns six values at keys 0 to 5: m_success, m_itemId, m_weaponId, m_count, m_golds
 * and m_money. Comments and constructors take no key, because only public fields are numbered.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_TryBuyWeapon : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EBuyWeapon;
            }
        }

        #endregion

        public Cl2Rc_TryBuyWeapon() : base() { }

        public class Request : OperationData
        {
            public int m_weaponId;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public bool m_success;
            //a negative item id: the weapon is owned already
            public int m_itemId;
            public int m_weaponId;
            public int m_count;
            public int m_golds;
            public int m_money;
            public Response() : base() { }
        };
    }
}
