/*
 * Turns a target about its Y axis while a pointer is held on this UI element. The turn follows the
 * horizontal drag distance from the press point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Utils
{
    public class DragRotator : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public Transform m_rotateTarget;
        bool m_bInDrag = false;
        int m_pointerId;

        Quaternion m_qStartRotation;

        Vector3 m_startMousePos;
        Vector3 m_vStartPressPos;

        #region IPointerDownHandler implementation

        public void OnPointerDown(PointerEventData eventData)
        {
            // Only the first pointer down sets the drag origin; later presses during a drag keep
            // it.
            if (! m_bInDrag)
            {
                m_pointerId = eventData.pointerId;
                m_startMousePos = eventData.position;
                m_vStartPressPos = Camera.main.ScreenToViewportPoint(m_startMousePos);
                m_qStartRotation = m_rotateTarget.rotation;

            }
            m_bInDrag = true;
        }

        #endregion

        #region IPointerUpHandler implementation

        public void OnPointerUp(PointerEventData eventData)
        {
            // Only the pointer that started the drag can end it.
            if (eventData.pointerId == m_pointerId)
                m_bInDrag = false;
        }

        #endregion

        private void Update()
        {
            if (! m_bInDrag)
                return;

            // Reads Input.mousePosition rather than the tracked pointer's own position.
            Vector2 mousePos = Input.mousePosition;
            Vector3 mousePosInV = Camera.main.ScreenToViewportPoint(mousePos);

            // The full screen width maps to 400 degrees. Dragging a quarter of the width to the
            // right gives 100, which turns the target -100 degrees about its local Y from the
            // start rotation.
            float angle = (mousePosInV.x - m_vStartPressPos.x) * 400;

            m_rotateTarget.rotation = m_qStartRotation * Quaternion.Euler(0, -angle, 0);

        }
    }
}
