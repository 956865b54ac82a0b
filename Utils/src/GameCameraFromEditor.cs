using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Holds an m_bEnable flag; its methods have no body.
    /// </summary>
    public class GameCameraFromEditor : MonoBehaviour
    {
        public bool m_bEnable = false;
        // Use this for initialization
        void Start()
        {
        }

        void OnDrawGizmos()
        {
        }

        // Update is called once per frame
        void Update()
        {        }
    }
}
