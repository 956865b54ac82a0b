/*
 * Defines the operation coded EType.Cl2Sv_Attack. Its Request splits the spawn point and the
 * direction into three floats each, so its eleven fields take keys 0 to 10: m_itemId 0, m_slotId
 * 1, spawn 2 to 4, direction 5 to 7, m_bIsMine 8, m_targetItemId 9 and m_charge 10. The Response
 * has no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Sv_Attack : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.Cl2Sv_Attack;
            }
        }

        #endregion

        public Cl2Sv_Attack() : base() { }

        public class Request : OperationData
        {
            public int m_itemId;
            public int m_slotId;
            public float m_fSpawnX;
            public float m_fSpawnY;
            public float m_fSpawnZ;
            public float m_fDirX;
            public float m_fDirY;
            public float m_fDirZ;
            public bool m_bIsMine;
            public int m_targetItemId;
            public int m_charge;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}
