/*
 * Defines the operation coded EType.Login. The Request carries no fields. The Response returns
 * seventeen values at keys 0 to 16 in declaration order, from m_eLoginType at key 0 to m_sales at
 * key 16. ELoginType has one member, SUCCESS, which equals 0.
 */
using System.Collections.Generic;
using MMO.Common.NetData;

namespace MMO.Common.Operations
{
    public class Login : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.Login;
            }
        }

        #endregion

        public Login() : base() { }

        public class Request : OperationData
        {
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public ELoginType m_eLoginType;
            public int m_iAccontId;
            public string m_strConnectionToken;
            public int m_iGolds;
            /// <summary>
            /// FromParameters assigns each dictionary whole, so the received value must already
            /// have this exact type. m_vehicles maps an int key to an SItemInfo struct.
            /// </summary>
            public Dictionary<int, SItemInfo> m_vehicles;
            public Dictionary<int, string> m_friends;
            public Dictionary<int, byte> m_friendsStates;
            public string m_strUserName;
            public int m_xp;
            public int m_iMoney;
            public int m_iAccountType;
            public int m_iChatBannedMinutesTime;
            public int m_iSelectedVechicleId;
            public int m_iAccontCreateSecondsTime;
            public int m_vipEndSecondsTime;
            public int m_clanId;
            public SalesInfo m_sales;
            public Response() : base() { }
        };
    }

    #region defines
    public enum ELoginType
    {
        SUCCESS,
    }
    #endregion
}
