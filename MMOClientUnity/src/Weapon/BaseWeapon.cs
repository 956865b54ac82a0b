/*
 * Represents one weapon held by an avatar item and sends its attacks to the server. The
 * constructor fixes the weapon id, owner and both bullet counts. After that, ChangeState is the
 * only way to change State, and TryAttack builds a Cl2Sv_Attack request from the owner's game and
 * the owner.
 */
using MMO.Client.Unity.Items;
using MMO.Common.Operations;
using UnityEngine;

namespace MMO.Client.Unity.Weapon
{
    /// <summary>
    /// A weapon in one of an avatar's slots; -1 bullets means not known.
    /// </summary>
    public class BaseWeapon
    {
        public BaseWeapon(int weaponId, AvatarItem owner, int bulletsArmed, int bulletsStorage)
        {
            Id = weaponId;
            Owner = owner;
            BulletsArmed = bulletsArmed;
            BulletsStorage = bulletsStorage;
        }

        public int Id { get; private set; }
        public AvatarItem Owner { get; private set; }
        public int BulletsArmed { get; private set; }
        public int BulletsStorage { get; private set; }
        /// <summary>
        /// The constructor does not set this, so it starts at EWeaponState's default value, 0.
        /// </summary>
        public EWeaponState State { get; private set; }

        public void ChangeState(EWeaponState state)
        {
            State = state;
        }

        public bool TryAttack(Vector3 vSpawnPos, Vector3 vDir, int iSlotId, bool bIsMine, int iTargetItemId, int iCharge)
        {
            // Returns true as soon as the request is sent; neither the bullet counts nor State are
            // checked or changed here.
            Operations.Cl2Sv_Attack.SendRequest(Owner.Game, Owner, iSlotId, vSpawnPos, vDir, bIsMine, iTargetItemId, iCharge, null);
            return true;
        }
    }
}
