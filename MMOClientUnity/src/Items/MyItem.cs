/*
 * The local player's avatar, for which IsMine is always true. Movement, look, jump and explosion
 * requests are sent to the server as operations through the game, each passing null as the
 * callback and returning true without waiting for a reply. Attacks go through the weapon in the
 * chosen slot instead.
 */
using MMO.Common;
using MMO.Common.NetData;
using MMO.Common.Operations;
using MMO.Common.World;
using MMO.Client.Unity.Operations;
using MMO.Client.Unity.Weapon;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
    public class MyItem : AvatarItem
    {
        public override bool IsMine { get { return true; } }

        public MyItem(int id, EItemType type, NetGame game)
            : base(id, type, game)
        {

        }

        public override bool RequestLookToPoint(Vector3 vTargetPos)
        {
            LookToPoint.SendRequest(Game, this, vTargetPos, null);

            return true;
        }

        public override bool RequestMove(float movePower, float rotatePower, Vector3 pos)
        {
            Move.SendRequest(Game, movePower, rotatePower, pos, null);

            return true;
        }

        public override bool RequestJump()
        {
            Operations.Cl2Sv_Jump.SendRequest(Game, null);
            return true;
        }

        /// <summary>
        /// The slot must hold a weapon, because the call goes straight to it; the result is
        /// whatever BaseWeapon.TryAttack returns.
        /// </summary>
        public bool TryAttack(int iSlotId, Vector3 vSpawnPos, Vector3 vDir)
        {
            return m_currWeapons[iSlotId].TryAttack(vSpawnPos, vDir, iSlotId, true, -1, 0);
        }

        /// <summary>
        /// Defaults of -1 for target and weapon are passed through to the request unchanged.
        /// </summary>
        public bool TryCreateExplosion(Vector3 vPos, int bulletId, int targetItemId=-1, int weaponId=-1)
        {
            CreateExplosion.SendRequest(Game, this, vPos, bulletId, targetItemId, weaponId, null);

            return true;
        }
    }
}
