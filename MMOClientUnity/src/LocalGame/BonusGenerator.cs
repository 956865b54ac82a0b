using MMO.Client.Unity.StaticData.Bonuses;
using UnityEngine;

namespace MMO.Server.World.Objects
{
    /// <summary>
    /// A place in the scene where the local server may put a bonus.
    /// </summary>
    public class BonusGenerator : MonoBehaviour
    {
        /// <summary>
        /// The index of the picked bonus in BonusDb, or -1 for none.
        /// </summary>
        public int bonusId = -1;

        public Vector3 Pos { get { return transform.position; } }
        public Vector3 RotEuler { get { return transform.rotation.eulerAngles; } }

        public void GenRandomBonus()
        {
            bonusId = Random.Range(-1, BonusDb.m_bonuses.Length);
        }
    }
}
