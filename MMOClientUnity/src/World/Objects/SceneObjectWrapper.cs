/*
 * An empty class; the game listener's scene-object callback receives instances of it.
 */
namespace MMO.Client.Unity.World.Objects
{
    public class SceneObjectWrapper
    {
    }
}
