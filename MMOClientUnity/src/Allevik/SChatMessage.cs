/*
 * Value type carrying one chat message with its sender, channel, text, time string, kind and VIP
 * flag. Being a struct, assigning it copies every field.
 */
using MMO.Common.Operations;


namespace MMO.Client.Unity.Allevik
{
    public struct SChatMessage
    {
        public int m_iAccId;
        public int m_iChannelId;
        public string m_strName;
        public string m_strMessage;
        public string m_strTime;
        public int m_iMessageId;
        public int m_iAccountType;
        public EChatMessageType m_eType;
        public bool m_isVip;
    }
}
