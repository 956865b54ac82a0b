/*
 * Spins the object at a constant xangle, yangle and zangle degrees per second about its local
 * axes. It updates every 0.02 s and skips updates while its renderer is off screen.
 */
using UnityEngine;

namespace Utils
{
    public class ConstRotation : MonoBehaviour
    {
        public float xangle= 0;
        public float yangle = 0;
        public float zangle = 0;

        Vector3 vEl;
        Vector3 vAngl;

        private float fOldTime;
        private Renderer renderer;

        void Start()
        {
            renderer = GetComponent<Renderer>();
            fOldTime = Time.time;

            vEl = transform.localRotation.eulerAngles;
            vAngl = new Vector3(xangle, yangle, zangle);

            InvokeRepeating("UpdateRotation", 0.02f, 0.02f);
        }

        void UpdateRotation()
        {
            if (renderer != null && ! renderer.isVisible)
                return;

            // The angle comes from total elapsed time rather than per-tick steps, so skipped ticks
            // lose nothing: yangle 90 after 2 s gives the start angle plus 180 degrees.
            transform.localRotation = Quaternion.Euler(vEl + vAngl * (Time.time - fOldTime));
        }
    }
}
