/*
 * Defines the operation coded EType.EBuyCustomItem. The Request sends one custom item id at key 0.
 * The Response returns m_success, m_itemId, m_customItemId, m_golds and m_money at keys 0 to 4 in
 * that order, and FromParameters fills them from the same positions.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_TryBuyCustomItem : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EBuyCustomItem;
            }
        }

        #endregion

        public Cl2Rc_TryBuyCustomItem() : base() { }

        public class Request : OperationData
        {
            public int m_customItemId;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public bool m_success;
            public int m_itemId;
            public int m_customItemId;
            public int m_golds;
            public int m_money;
            public Response() : base() { }
        };
    }
}
