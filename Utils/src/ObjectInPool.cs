/*
 * An empty MonoBehaviour, so it can be attached to GameObjects as a component.
 */
using UnityEngine;

namespace Utils
{
    public class ObjectInPool : MonoBehaviour
    {
    }
}
