using ExitGames.Client.Photon.LoadBalancing;
using ExitGames.Logging;
using MMO.Common.World;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
	public class ItemView : MonoBehaviour 
	{
        public Item Item { get; protected set; }  
	}
}
