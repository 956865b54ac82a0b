/*
 * Defines the operation coded EType.EnterToWorld. The Request has no fields, and the Response
 * returns fourteen values: an item id at key 0, a position at keys 1 to 3, the world name at key
 * 4, then two corner points and the tile dimensions, each as three floats, at keys 5 to 13.
 * Bottom-right is declared before top-left, so its X is key 5 and top-left's X is key 8.
 */
namespace MMO.Common.Operations
{
    public class EnterToWorld : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EnterToWorld;
            }
        }

        #endregion

        public EnterToWorld() : base() { }

        public class Request : OperationData
        {
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public int m_itemId;
            public float m_fPositionX;
            public float m_fPositionY;
            public float m_fPositionZ;
            public string m_strWorldName;
            public float m_fBottomRightX;
            public float m_fBottomRightY;
            public float m_fBottomRightZ;
            public float m_fTopLeftX;
            public float m_fTopLeftY;
            public float m_fTopLeftZ;
            public float m_fTileDimensionsX;
            public float m_fTileDimensionsY;
            public float m_fTileDimensionsZ;
            public Response() : base() { }
        };
    }
}
