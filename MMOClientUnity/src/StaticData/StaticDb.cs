/*
 * Holds the static records in one process-wide instance: the first read of Instance builds it, and
 * every later read returns the same object. The private constructor fills the tables with three
 * weapon records, one bullet and one bundles record, each stored under the id it carries, so
 * StaticDb.Instance.weapon[14] finds the first weapon.
 */
using System.Collections.Generic;
using Sql2Cs;

namespace MMO.Client.Unity.StaticData
{
    /// <summary>
    /// The game's static data: each table's records by id.
    /// </summary>
    public class StaticDb
    {
        private static StaticDb s_instance;

        public static StaticDb Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new StaticDb();
                }

                return s_instance;
            }
        }

        public Dictionary<int, weapon> weapon = new Dictionary<int, weapon>();
        public Dictionary<int, bullet> bullet = new Dictionary<int, bullet>();
        public Dictionary<int, bundles> bundles = new Dictionary<int, bundles>();

        private StaticDb()
        {
            // 14 is the avatar's first weapon, 15 and 16 the bonuses' weapons.
            foreach (int id in new int[] { 14, 15, 16 })
            {
                // Dictionary.Add throws on a repeated key, so the ids in the array must stay
                // distinct.
                weapon.Add(id, new weapon { id = new Variant<int>(id) });
            }
            bullet.Add(1, new bullet { id = new Variant<int>(1) });
            bundles.Add(1, new bundles { id = new Variant<int>(1) });
        }
    }
}
