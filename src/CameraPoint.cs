/*
 * Sets Vuforia's camera to continuous autofocus at start and again whenever a first touch begins,
 * so a tap re-applies focusing.
 */
using UnityEngine;
using Vuforia;

public class CameraPoint : MonoBehaviour
{
    void Start()
    {
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }
    void Update()
    {

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
            }
        }
    }
}
