/*
 * Defines the operation coded EType.Cl2Sv_CreateExplosion. Its Request carries an item id, a
 * position split into three floats and three more ids, at keys 0 to 6: m_itemId 0, position 1 to
 * 3, m_bulletId 4, m_targetItemId 5 and m_weaponId 6. The Response has no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Sv_CreateExplosion : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.Cl2Sv_CreateExplosion;
            }
        }

        #endregion

        public Cl2Sv_CreateExplosion() : base() { }

        public class Request : OperationData
        {
            public int m_itemId;
            public float m_fPositionX;
            public float m_fPositionY;
            public float m_fPositionZ;
            public int m_bulletId;
            public int m_targetItemId;
            public int m_weaponId;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}
