// Stand-in for Vuforia's camera device, written for this project: there is no camera, so it only
// keeps the focus mode that was set.
namespace Vuforia
{
    public class CameraDevice
    {
        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_CONTINUOUSAUTO
        }

        public static CameraDevice Instance { get; } = new CameraDevice();

        public FocusMode focusMode { get; set; }

        public bool SetFocusMode(FocusMode mode)
        {
            focusMode = mode;
            return true;
        }
    }
}
