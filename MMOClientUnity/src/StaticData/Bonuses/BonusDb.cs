namespace MMO.Client.Unity.StaticData.Bonuses
{
    public class Bonus
    {
        public weapon m_recordWeapon;
    }

    /// <summary>
    /// The bonuses that a BonusGenerator may pick.
    /// </summary>
    public static class BonusDb
    {
        public static Bonus[] m_bonuses = new Bonus[]
        {
            new Bonus { m_recordWeapon = StaticDb.Instance.weapon[15] },
            new Bonus { m_recordWeapon = StaticDb.Instance.weapon[16] },
        };
    }
}
