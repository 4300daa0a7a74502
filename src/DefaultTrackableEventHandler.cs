using UnityEngine;

/// <summary>
/// The image target's handler. Instance is the handler of the loaded scene; ButtonEvent resets its
/// counter num.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour
{
    public static DefaultTrackableEventHandler Instance;
    public int num;

    void Start()
    {
        Instance = this;
    }
}
