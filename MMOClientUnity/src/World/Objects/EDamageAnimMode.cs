/*
 * Three damage animation modes, with NONE first so that it is the enum's default value.
 */
using UnityEngine;

namespace MMO.Client.Unity.World.Objects
{
    public enum EDamageAnimMode
    {
        NONE,
        UNDERGROUND,
        FRAMES
    }
}
