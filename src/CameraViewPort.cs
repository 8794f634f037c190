/*
 * Once per second, checks the screen's width-to-height ratio. When the ratio is above 0.5625, it
 * narrows the camera's viewport to a centred strip of that ratio; otherwise it uses the full
 * screen.
 */
using UnityEngine;

public class CameraViewPort : MonoBehaviour {

    float m_ftLastScale = 0;
    float m_ftLastTime = -3600;

    // Update is called once per frame
    void Update ()
    {
        if (m_ftLastTime + 1.0f < Time.time)
        {
            m_ftLastTime = Time.time;

            float ftScale = (float)Screen.width / (float)Screen.height;

            // Skips the viewport work when the ratio changed by less than 0.001 since the last
            // check.
            if (Mathf.Abs(m_ftLastScale - ftScale) < 0.001f)
            {
                return;
            }

            m_ftLastScale = ftScale;

            Rect rect = new Rect(0, 0, 1, 1);
            if (ftScale > 0.5625f)
            {
                // Example: a ratio of 1.778 gives a width of 0.5625 / 1.778 ≈ 0.316 and x = (1 -
                // 0.316) / 2 ≈ 0.342, leaving equal bars on both sides.
                rect.x = (1 - 0.5625f / ftScale) / 2;
                rect.width *= 0.5625f / ftScale;

                this.GetComponent<Camera>().rect = rect;
            }
            else
            {
                this.GetComponent<Camera>().rect = rect;
            }
            // Clears only the colour buffer, not depth, to black so the bars outside the viewport
            // show black.
            GL.Clear(false, true, Color.black);
        }
    }
}
