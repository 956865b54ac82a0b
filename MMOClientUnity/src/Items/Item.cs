using System.Collections;
using MMO.Common;
using MMO.Common.NetData;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
    /// <summary>
    /// An item of the game's world, with the properties that the server sets on it.
    /// </summary>
    public class Item
    {
        public Item(int id, EItemType type, NetGame game)
        {
            Id = id;
            Type = type;
            Game = game;
            Property = new Hashtable();
        }

        public int Id { get; private set; }
        public EItemType Type { get; private set; }
        public NetGame Game { get; private set; }

        /// <summary>
        /// The item's properties by name; a missing one reads null.
        /// </summary>
        public Hashtable Property { get; private set; }

        /// <summary>
        /// All properties were set.
        /// </summary>
        public event System.Action<Item> SetProperty;

        /// <summary>
        /// One property changed: the item, its name and its new value.
        /// </summary>
        public event System.Action<Item, string, object> PropertyChanged;

        public virtual bool IsMine { get { return false; } }

        /// <summary>
        /// The "team" property, or -1 without one.
        /// </summary>
        public virtual int Team
        {
            get
            {
                int? team = Property["team"] as int?;
                if (team.HasValue)
                    return team.Value;
                return -1;
            }
        }

        internal void OnSetProperties(ItemCustomProperties properties)
        {
            Property.Clear();
            foreach (var pair in properties)
            {
                Property[pair.Key] = pair.Value;
            }
            if (SetProperty != null)
            {
                SetProperty(this);
            }
        }

        internal void OnPropertiesChanged(ItemCustomProperties newValues)
        {
            foreach (var pair in newValues)
            {
                Property[pair.Key] = pair.Value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, pair.Key, pair.Value);
                }
            }
        }

        public virtual void ChangeWeaponInSlot(ItemChangeWeaponInSlot data)
        {
        }

        public virtual void ChangeWeaponState(ItemWeaponChangeState data)
        {
        }

        /// <summary>
        /// Only the player's own item sends requests; the others answer false.
        /// </summary>
        public virtual bool RequestLookToPoint(Vector3 vTargetPos)
        {
            return false;
        }

        public virtual bool RequestMove(float movePower, float rotatePower, Vector3 pos)
        {
            return false;
        }

        public virtual bool RequestJump()
        {
            return false;
        }
    }
}
