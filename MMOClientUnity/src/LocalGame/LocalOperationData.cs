/*
 * Pairs a custom operation code with its parameter dictionary keyed by byte parameter codes.
 */
using MMO.Common;
using System.Collections.Generic;

namespace MMO.Client.Unity.LocalGame
{
    public struct LocalOperationData
    {
        public byte m_customOpCode;
        public Dictionary<byte, object> m_customOpParameters;
    }
}
