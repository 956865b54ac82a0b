namespace MMO.Common.Operations
{
    public class Cl2Sv_BuyGolds : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.Cl2Sv_BuyGolds;
            }
        }

        #endregion

        public Cl2Sv_BuyGolds() : base() { }

        public class Request : OperationData
        {
            //a golds pack to pay for with money, or 0 to add the money that the purchase token stands for
            public int m_iGolds;
            public string m_strToken;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public bool m_bSuccess;
            public int m_iGolds;
            public int m_iMoney;
            public int m_iItemId;
            public int m_iVehicleId;
            public Response() : base() { }
        };
    }
}
