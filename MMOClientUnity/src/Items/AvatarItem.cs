/*
 * Client-side avatar that tracks eight weapon slots and an active weapon id and rebuilds them from
 * both property changes and explicit slot messages. The constructor subscribes to the base item's
 * PropertyChanged and SetProperty events. A full property set is replayed key by key through the
 * same handler as single changes. Slot weapons are BaseWeapon objects owned by this avatar.
 * Listeners hear about changes through onChangeWeapon and onChangeActiveWeapon. IsMine is false
 * here and is overridden by subclasses.
 */
using MMO.Client.Unity.Weapon;
using MMO.Common;
using MMO.Common.NetData;
using MMO.Common.World.Rules;
using System;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
    public class AvatarItem : Item
    {
        /// <summary>
        /// Fixed eight slots indexed directly by slot id; an index of 8 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected BaseWeapon[] m_currWeapons = new BaseWeapon[8];
        public BaseWeapon[] Weapons { get { return m_currWeapons; } }

        public override bool IsMine { get { return false; } }

        public System.Action onChangeWeapon;

        public int KillsStats
        {
            get
            {
                // A value that is not a boxed int becomes null through the as-cast, so the stat
                // falls back to 0.
                int? kills = Property[CTF.Property_ItemKills] as int?;
                if (kills.HasValue)
                    return kills.Value;
                return 0;
            }
        }

        public int DeathStats
        {
            get
            {
                int? deaths = Property[CTF.Property_ItemDeads] as int?;
                if (deaths.HasValue)
                    return deaths.Value;
                return 0;
            }
        }


        public int ActiveWeaponId
        {
            get;
            private set;
        }

        public System.Action<int> onChangeActiveWeapon;


        public AvatarItem(int id, EItemType type, NetGame game)
            : base(id, type, game)
        {
            PropertyChanged += OnPropChanged;
            SetProperty += OnSetProperty;
        }

        /// <summary>
        /// Replays every current property through OnPropChanged, so a bulk set updates weapons and
        /// the active weapon exactly as individual changes would.
        /// </summary>
        void OnSetProperty(Item item)
        {
            foreach (var key in Property.Keys)
            {
                OnPropChanged(item, key as string, Property[key]);
            }
        }


        /// <summary>
        /// A negative weapon id empties the slot. Otherwise the slot gets a new BaseWeapon with the
        /// sent armed and stored bullet counts. onChangeWeapon fires in both cases.
        /// </summary>
        public override void ChangeWeaponInSlot(ItemChangeWeaponInSlot data)
        {
            if (data.m_weaponId < 0)
            {
                m_currWeapons[data.m_slot] = null;
            }
            else
            {
                m_currWeapons[data.m_slot] = new BaseWeapon(data.m_weaponId,
                                                               this,
                                                               data.m_bulletsArmed,
                                                               data.m_bulletsStorage);
            }
            if (onChangeWeapon != null)
            {
                onChangeWeapon();
            }
        }


        /// <summary>
        /// The state is forwarded to the weapon in that slot; a message for an empty slot is
        /// ignored.
        /// </summary>
        public override void ChangeWeaponState(ItemWeaponChangeState data)
        {
            var weapon = m_currWeapons[data.m_slot];
            if (weapon != null)
            {
                weapon.ChangeState((global::MMO.Common.Operations.EWeaponState)data.m_state);
            }
        }


        void OnPropChanged(Item item, string name, object val)
        {
            // The slot index is parsed from everything after the first eight characters, e.g.
            // "$weapon_3" gives Substring(8) = "3", so slot 3.
            if (name.Contains("$weapon"))
            {
                int weaponSlotIdx = int.Parse(name.Substring(8));
                // The value is expected to be a boxed int; otherwise the .Value read below throws
                // InvalidOperationException.
                int? nweaponDbId = val as int?;

                // A negative id clears the slot. A weapon is rebuilt only when the slot is empty
                // or holds a different id, so a repeated identical value keeps the existing
                // BaseWeapon and its state. Weapons built from properties get -1 for both bullet
                // counts.
                if(nweaponDbId.Value < 0)
                {
                    m_currWeapons[weaponSlotIdx] = null;
                }
                else if (m_currWeapons[weaponSlotIdx] == null)
                {
                    m_currWeapons[weaponSlotIdx] = new BaseWeapon(nweaponDbId.Value, this, -1, -1);
                }
                else if (m_currWeapons[weaponSlotIdx].Id != nweaponDbId.Value)
                {
                    m_currWeapons[weaponSlotIdx] = new BaseWeapon(nweaponDbId.Value, this, -1, -1);
                }

                // Skipped when IsMine is true, so only avatars that are not mine raise
                // onChangeWeapon from property changes. The event fires even when the slot was
                // left unchanged.
                if (!IsMine && onChangeWeapon != null)
                {
                    onChangeWeapon();
                }
            }
            else if (name.Contains("$wpn_atv"))
            {
                int? v = val as int?;
                if(v.HasValue)
                {
                    ActiveWeaponId = v.Value;
                    if(onChangeActiveWeapon != null)
                    {
                        onChangeActiveWeapon(ActiveWeaponId);
                    }
                }
            }
        }
    }
}
