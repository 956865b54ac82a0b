namespace MMO.Common
{
    public enum EItemType
    {
        AVATAR = 0,
        BULLET,
        BONUS,
    }

    /// <summary>
    /// The code of each event is its NetData class's name.
    /// </summary>
    public enum EEventType : byte
    {
        ItemSubscribed,
        ItemProperties,
        ItemPropertiesChanged,
        ItemChangeWeaponInSlot,
        ItemWeaponChangeState,
    }
}
