/*
 * Callback interface through which the network game reports to the presentation layer. It carries
 * logging, connection and disconnection, local player spawn, item and scene-object changes, kill
 * and damage information, and match rules and results.
 */
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using MMO.Client.Unity.Items;
using UnityEngine;
using MMO.Client.Unity.World.Objects;
using MMO.Common.NetData;

namespace MMO.Client.Unity
{
	public interface IGameListener
	{
        bool IsDebugLogEnabled { get; }
        void LogDebug(NetGame game, string message);
        void LogError(NetGame game, string message);
        void OnConnect(NetGame game);
        void OnSpawnLocalPlayer(NetGame game, Item item, string strPrefabName, Vector3 pos);
        void OnDisconnect(NetGame game, StatusCode returnCode);
        void OnItemAdded(NetGame game, Item item);
        void OnItemRemoved(NetGame game, Item item);
        void OnSceneObjectAdded(SceneObjectWrapper so);
        void ShowKillInfo(NetGame game, string killer, string target);

        /// <summary>
        /// OnGameEnd and OnPlayerDamageInfo, like OnSceneObjectAdded, take no NetGame argument, so
        /// an implementer that needs the game must keep it from other calls.
        /// </summary>
        void OnGameEnd(int iWinnerTeam, List<PlayerInfo> arPlayersInfo);
        void OnGameRulerEvent(NetGame game, int iEvent, System.Collections.Hashtable param);
        void OnGameRulesPropertyChanged(NetGame game, string name, object value);
        void OnPlaterGameResult(NetGame game, PlayerGameResult data);
        void OnPlayerDamageInfo(Item caster, EChunks chunk);
    }
}
