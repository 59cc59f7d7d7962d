/*
 * Sets the orthographic size from the screen's width-to-height ratio compared with a base of
 * 0.5625, and stores the result in the shared cameraSize. A 1080x1920 screen gives 1, a taller
 * 1080x2340 screen gives about 1.22, and wider screens are clamped to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSize : MonoBehaviour
{
    public static float cameraSize = 0;

    void Awake()
    {
        float rate = (float)(Screen.width) / Screen.height;
        float baseRate = 0.5625f;
        float rateValue = baseRate / rate;
        if (rateValue < 1)
        {
            rateValue = 1;
        }
        cameraSize = rateValue;
        transform.GetComponent<Camera>().orthographicSize = rateValue;
    }
}
