/*
 * Defines the operation with type code EType.EGroupAction. Its Request carries a single byte,
 * m_action, which OperationData sends as parameter key 0. Its Response has no fields, so it
 * converts to an empty parameter dictionary.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_GroupAction : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EGroupAction;
            }
        }

        #endregion

        public Cl2Rc_GroupAction() : base() { }

        public class Request : OperationData
        {
            public byte m_action;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }

    #region defines
    public enum EGroupAction
    {
    }
    #endregion
}
