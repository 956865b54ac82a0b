/*
 * Defines the operation coded EType.EJoinCustomGame. Its Request sends two strings, m_guid at
 * parameter key 0 and m_password at key 1, and its Response holds no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_JoinToCustomGame : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EJoinCustomGame;
            }
        }

        #endregion

        public Cl2Rc_JoinToCustomGame() : base() { }

        public class Request : OperationData
        {
            public string m_guid;
            public string m_password;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}
