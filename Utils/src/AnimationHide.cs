/*
 * Switches m_content between active and inactive every m_fTime seconds, starting after the first
 * m_fTime seconds.
 */
using UnityEngine;

namespace Utils
{
	public class AnimationHide : MonoBehaviour {
		public float m_fTime;
		public Transform m_content;

		// Use this for initialization
		void Start () {
			InvokeRepeating("AnimateHide", m_fTime, m_fTime);
		}

		void AnimateHide()
		{
			m_content.gameObject.SetActive(! m_content.gameObject.activeInHierarchy);
		}
	}
}
