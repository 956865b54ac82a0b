/*
 * Turns its GameObject off as soon as it is enabled unless m_activeInAndroid is set.
 */
using UnityEngine;

namespace Utils
{
    public class DefineSelector : MonoBehaviour
    {
        public bool m_activeInAndroid;
        public bool m_activeInIOS;

        private void OnEnable()
        {
            if (!m_activeInAndroid)
            {
                gameObject.SetActive(false);
            }
        }
    }

}
