/*
 * Mirrors the game server's items on the client, keyed by type and id. The EnterToWorld handler
 * adds the avatar. OnEvent creates items from ItemSubscribed events and routes property and weapon
 * events to the matching item's methods. Each added item goes to the listener's OnItemAdded.
 * Events that name an item not yet known are dropped.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using MMO.Client.Unity.Items;
using MMO.Client.Unity.LocalGame;
using MMO.Common;
using MMO.Common.NetData;

namespace MMO.Client.Unity
{
    /// <summary>
    /// The link to a game server: the world's items, made and changed by the server's events.
    /// </summary>
    public class NetGame : OperationClient
    {
        /// <summary>
        /// Keyed by type and id together, so a bullet and an avatar with the same id are separate
        /// entries.
        /// </summary>
        private Dictionary<Tuple<EItemType, int>, Item> m_items = new Dictionary<Tuple<EItemType, int>, Item>();

        public NetGame(IGameListener listener, PeerLocalServer peer)
            : base(peer)
        {
            // Listener is called without null checks in this class, so it must not be null.
            Listener = listener;
        }

        public IGameListener Listener { get; private set; }

        /// <summary>
        /// The player's avatar, made when the world is entered.
        /// </summary>
        public MyItem Avatar { get; internal set; }

        public void Connect()
        {
            Peer.Connect();
        }

        public bool TryGetItem(EItemType type, int id, out Item item)
        {
            return m_items.TryGetValue(Tuple.Create(type, id), out item);
        }

        internal void AddItem(Item item)
        {
            // Replaces any item already under the same key, and the listener is told on each call,
            // a replacement included.
            m_items[Tuple.Create(item.Type, item.Id)] = item;
            Listener.OnItemAdded(this, item);
        }

        public override void OnStatusChanged(StatusCode statusCode)
        {
            if (statusCode == StatusCode.Connect)
                Listener.OnConnect(this);
            else
                Listener.OnDisconnect(this, statusCode);
        }

        public override void OnEvent(EventData eventData)
        {
            Item item;
            // Codes not listed here are ignored.
            switch ((EEventType)eventData.Code)
            {
                case EEventType.ItemSubscribed:
                    OnItemSubscribed(Read<ItemSubscribed>(eventData));
                    break;
                case EEventType.ItemProperties:
                    ItemProperties properties = Read<ItemProperties>(eventData);
                    // Properties for an unknown item are lost; they are not stored for when it
                    // arrives later.
                    if (TryGetItem((EItemType)properties.m_itemType, properties.m_itemId, out item))
                        item.OnSetProperties(properties.m_properties);
                    break;
                case EEventType.ItemPropertiesChanged:
                    ItemPropertiesChanged changed = Read<ItemPropertiesChanged>(eventData);
                    if (TryGetItem((EItemType)changed.m_itemType, changed.m_itemId, out item))
                        item.OnPropertiesChanged(changed.m_newValues);
                    break;
                case EEventType.ItemChangeWeaponInSlot:
                    ItemChangeWeaponInSlot slot = Read<ItemChangeWeaponInSlot>(eventData);
                    if (TryGetItem((EItemType)slot.m_itemType, slot.m_itemId, out item))
                        item.ChangeWeaponInSlot(slot);
                    break;
                case EEventType.ItemWeaponChangeState:
                    ItemWeaponChangeState state = Read<ItemWeaponChangeState>(eventData);
                    if (TryGetItem((EItemType)state.m_itemType, state.m_itemId, out item))
                        item.ChangeWeaponState(state);
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh T and fills it from the event's parameters, so each event gets its own
        /// data object.
        /// </summary>
        private static T Read<T>(EventData eventData) where T : OperationData, new()
        {
            T data = new T();
            data.FromParameters(eventData.Parameters);
            return data;
        }

        /// <summary>
        /// A known item is not made again; a bullet, a bonus's weapon or another avatar is.
        /// </summary>
        private void OnItemSubscribed(ItemSubscribed data)
        {
            EItemType type = (EItemType)data.m_itemType;
            Item item;
            // A repeat subscription for a known key does nothing, not even a listener call; the
            // avatar added by EnterToWorld is kept this way if the server also subscribes it.
            if (TryGetItem(type, data.m_itemId, out item))
                return;

            // The type picks the class: BULLET makes a Bullet, BONUS an Items.Weapon, and every
            // other type a ForeignItem.
            if (type == EItemType.BULLET)
                item = new Bullet(data.m_itemId, type, this, data.m_avatarsItemId, data.m_replication);
            else if (type == EItemType.BONUS)
                item = new Items.Weapon(data.m_itemId, type, this, data.m_avatarsItemId, data.m_replication);
            else
                item = new ForeignItem(data.m_itemId, type, this, data.m_avatarsItemId, data.m_replication);

            AddItem(item);
        }
    }
}
