/*
 * Defines an operation with a Request holding an account id and a Response holding a success flag,
 * two bundle ids and their end times, plus a platform enum.
 */
using System;

namespace MMO.Common.Operations
{
    public class Cl2Rc_GetBundles : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                // Ties this class to its EType tag.
                return EType.Cl2Rc_GetBundles;
            }
        }

        #endregion

        public Cl2Rc_GetBundles() : base() { }

        public class Request : OperationData
        {
            public int m_accId;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public bool m_bSuccess;
            //bundle id
            public int m_rotate_bundle;
            public int m_starter_bundle;
            /// <summary>
            /// End times are TimeSpan intervals, not DateTime points in time.
            /// </summary>
            public TimeSpan m_rotate_bundle_endtime;
            public TimeSpan m_starter_bundle_endtime;
            public Response() : base() { }
        };
    }

    #region defines
    public enum EPlatfomType
    {
        MOBILE,
        VK,
        FB,
        STEAM,
    }
    #endregion
}
