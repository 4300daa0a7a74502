/*
 * Has the attached camera also render a depth texture at start when enable is true.
 */
using UnityEngine;

[RequireComponent(typeof (Camera))]
public class EnableDepthBuffer : MonoBehaviour {

    public bool enable = true;

    private void Start()
    {
        Set();
    }

    private void Set()
    {
        if (enable)
        {
            // The |= keeps any texture modes already set.
            GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
        }
    }
}
