/*
 * Defines the operation coded EType.EServerQuestionResult. Its Request pairs a string, m_guid, at
 * parameter key 0 with a bool, m_result, at key 1. The Response holds no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_ServerQuestionResult : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EServerQuestionResult;
            }
        }

        #endregion

        public Cl2Rc_ServerQuestionResult() : base() { }

        public class Request : OperationData
        {
            public string m_guid;
            public bool m_result;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}
