/*
 * Defines the operation coded EType.EEndVehicleUpgrade. The Request sends a byte m_upgrateType, an
 * int m_itemId and a bool m_useMoney at keys 0, 1 and 2. The Response returns m_money at key 0 and
 * an int m_retCode at key 1.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_TryEndUpgrade : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EEndVehicleUpgrade;
            }
        }

        #endregion

        public Cl2Rc_TryEndUpgrade() : base() { }

        public class Request : OperationData
        {
            public byte m_upgrateType;
            public int m_itemId;
            public bool m_useMoney;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public int m_money;
            public int m_retCode;
            public Response() : base() { }
        };
    }

    #region defines
    public enum EUpgradeType
    {
    }
    #endregion
}
