/*
 * Defines the operation coded EType.SaveLoadAcc. Its Request carries a string and a byte, and its
 * Response carries an int error code and a dictionary.
 */
using System.Collections.Generic;

namespace MMO.Common.Operations
{
    public class Cl2Rc_TrySaveLoadAcc : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.SaveLoadAcc;
            }
        }

        #endregion

        public Cl2Rc_TrySaveLoadAcc() : base() { }

        public class Request : OperationData
        {
            public string m_account;
            public byte m_type;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public int m_error;
            /// <summary>
            /// FromParameters assigns the received object as it is, so the value at key 1 must
            /// already be a Dictionary&lt;string, string&gt;, or SetValue throws.
            /// </summary>
            public Dictionary<string, string> m_otherAccounts;
            public Response() : base() { }
        };
    }

    #region defines
    public enum EAccSynchType
    {
    }
    #endregion
}
