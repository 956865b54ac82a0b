/*
 * Record classes for the static data tables, with every field a Variant<int>. StaticDb keeps
 * weapon, bullet and bundles records in dictionaries keyed by id; item has one field for each
 * member of SItemInfo, plus its own id.
 */
using Sql2Cs;

namespace MMO.Client.Unity.StaticData
{
    /// <summary>
    /// An inventory item; upgrade levels stored negative are upgrades not yet finished.
    /// </summary>
    public class item
    {
        public Variant<int> id;
        public Variant<int> vehicle_id;
        public Variant<int> upgrade_armor;
        public Variant<int> upgrade_engine;
        public Variant<int> upgrade_tower;
        public Variant<int> upgrade_track;
        public Variant<int> upgrade_gun;
        public Variant<int> weapon_id;
        public Variant<int> custom_item_id;
        public Variant<int> count;
    }

    public class weapon
    {
        public Variant<int> id;
    }

    public class bullet
    {
        public Variant<int> id;
    }

    public class bundles
    {
        public Variant<int> id;
    }
}
