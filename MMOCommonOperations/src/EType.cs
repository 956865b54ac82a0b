/*
 * Enumerates the operation type codes as bytes, and the operation classes return these codes from
 * OpType. Members take values from 0 upward in declaration order, so Cl2Rc_GetBundles is 0 and
 * Cl2Sv_Attack is 23. Inserting a member renumbers every member after it.
 */
namespace MMO.Common.Operations
{
    public enum EType : byte
    {
        Cl2Rc_GetBundles,
        EGroupAction,
        EInviteToClanRequest,
        EJoinCustomGame,
        EKickFromClan,
        EServerQuestionResult,
        EAddFriend,
        EAddToGroup,
        EBuyBundle,
        EBuyCustomItem,
        EBuyWeapon,
        EChangeName,
        ECreateClan,
        EEndVehicleUpgrade,
        SaveLoadAcc,
        Login,
        Cl2Sv_BuyGolds,
        EnterToWorld,
        TryPickUp,
        Cl2Sv_LookToPoint,
        Cl2Sv_Move,
        Cl2Sv_Jump,
        Cl2Sv_CreateExplosion,
        Cl2Sv_Attack,
    }

    #region defines
    public enum EChatMessageType
    {
    }

    public enum EWeaponState
    {
    }
    #endregion
}
