/*
 * Unity component linking a scene object to its network Item; only subclasses can assign the item.
 */
using MMO.Common.World;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
	public class ItemView : MonoBehaviour 
	{
        public Item Item { get; protected set; }  
	}
}
