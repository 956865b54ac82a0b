/*
 * Spawns a pooled effect from a prefab at a position and rotation, passing a time value to the
 * pooled object.
 */
using UnityEngine;

namespace MMO.Client.Unity.World
{
    public interface IPoolObjectsFactory
    {
        Utils.ObjectInPool SpawnEffect(Transform prefab, Vector3 vPos, Quaternion qRol, float fNotUseTime);
    }
}
