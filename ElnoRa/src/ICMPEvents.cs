/*
 * Declares the dispatch-only event interface of the mobility runtime and one delegate per event
 * method, each with the same parameter list. ICMPEvents_EventProvider uses this interface's GUID
 * to find the runtime's connection point and advises sink helpers on it. ICMPEvents_Event is tied
 * to both types by ComEventInterfaceAttribute and lets a program attach delegates of the matching
 * types as .NET events, but it declares only SessionStateChanged and ButtonPressed.
 */
namespace ElnoRa
{
    /// <summary>
    /// Event interface of the mobility runtime's COM API: the runtime calls these methods on each
    /// sink that is advised on its connection point.
    /// </summary>
    [System.Runtime.InteropServices.Guid("6A1C9E52-3D4B-4F7A-9B8E-2C5D7F0A1E43")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICMPEvents
    {
        /// <summary>
        /// CmpSynchroniser's handler takes this same CMP_SESSION_STATE argument and acts only on
        /// CMP_SESSION_STATE_CONNECTED, when it sends the back button target again.
        /// </summary>
        void SessionStateChanged(ElnoRa.CMP_SESSION_STATE a);
        /// <summary>
        /// ICMPEvents_Event declares no event for this method or for any below it except
        /// ButtonPressed, so handlers attached through ICMPEvents_EventProvider reach only
        /// SessionStateChanged and ButtonPressed.
        /// </summary>
        void ChannelStateChanged(ElnoRa.CMP_CHANNEL_STATE a);
        void OrientationChanged(int a, ElnoRa.CMP_ORIENTATION_POSITION b, ElnoRa.CMP_ORIENTATION_POSITION c, short d);
        void PictureTaken(int a, int b, ElnoRa.CMP_IMAGE_FORMAT c, int d, string e);
        void SMSStarted(int a, int b);
        /// <summary>
        /// Exposed as ICMPEvents_Event.ButtonPressed; removing a handler finds its sink helper by
        /// comparing the stored delegate with the one passed in.
        /// </summary>
        void ButtonPressed(ElnoRa.CMP_BUTTON_ID a);
        void DisplaySettingsChanged(short a, int b, int c, short d, int e, int f, ElnoRa.CMP_ORIENTATION_POSITION g, int h, int i, int j);
        void ScrollModeChanged(int a, ElnoRa.CMP_SCROLL_MODE b);
        void KeyboardStateChanged(int a, ElnoRa.CMP_KEYBOARD_TYPE b, short c, ElnoRa.CMP_KEYBOARD_AUTOCAPS d, ElnoRa.CMP_KEYBOARD_RETURNKEY e);
        void ViewportOriginChanged(int a, int b, int c);
        void ButtonTargetChanged(int a, ElnoRa.CMP_BUTTON_ID b, ElnoRa.CMP_BUTTON_TARGET c);
        void ControlStateChanged(int a, short b);
        void PhoneCallStarted(int a, int b);
        void UserNotified(int a, int b);
        void CameraPictureRemoved(int a, int b);
        void EventFilterChanged(int a, ElnoRa.CMP_EVENT_ID b, short c);
        void PickerControlStateChanged(int a, short b, int c, short d);
        void ViewportChanged(int a, short b, short c, int d, int e, int f, int g, int h, int i, int j, int k);
        void PictureCaptured(int a, int b, string c, string d);
        void VideoCaptured(int a, int b, string c, string d);
        void AudioCaptured(int a, int b, string c, string d);    }
    /// <summary>
    /// Each delegate matches the method of the same name parameter for parameter. The provider's
    /// add accessor stores the delegate in a new sink helper and advises that helper with its own
    /// cookie, so adding one handler twice advises two sinks.
    /// </summary>
    public delegate void ICMPEvents_SessionStateChangedEventHandler(ElnoRa.CMP_SESSION_STATE a);
    public delegate void ICMPEvents_ChannelStateChangedEventHandler(ElnoRa.CMP_CHANNEL_STATE a);
    public delegate void ICMPEvents_OrientationChangedEventHandler(int a, ElnoRa.CMP_ORIENTATION_POSITION b, ElnoRa.CMP_ORIENTATION_POSITION c, short d);
    public delegate void ICMPEvents_PictureTakenEventHandler(int a, int b, ElnoRa.CMP_IMAGE_FORMAT c, int d, string e);
    public delegate void ICMPEvents_SMSStartedEventHandler(int a, int b);
    public delegate void ICMPEvents_ButtonPressedEventHandler(ElnoRa.CMP_BUTTON_ID a);
    public delegate void ICMPEvents_DisplaySettingsChangedEventHandler(short a, int b, int c, short d, int e, int f, ElnoRa.CMP_ORIENTATION_POSITION g, int h, int i, int j);
    public delegate void ICMPEvents_ScrollModeChangedEventHandler(int a, ElnoRa.CMP_SCROLL_MODE b);
    public delegate void ICMPEvents_KeyboardStateChangedEventHandler(int a, ElnoRa.CMP_KEYBOARD_TYPE b, short c, ElnoRa.CMP_KEYBOARD_AUTOCAPS d, ElnoRa.CMP_KEYBOARD_RETURNKEY e);
    public delegate void ICMPEvents_ViewportOriginChangedEventHandler(int a, int b, int c);
    public delegate void ICMPEvents_ButtonTargetChangedEventHandler(int a, ElnoRa.CMP_BUTTON_ID b, ElnoRa.CMP_BUTTON_TARGET c);
    public delegate void ICMPEvents_ControlStateChangedEventHandler(int a, short b);
    public delegate void ICMPEvents_PhoneCallStartedEventHandler(int a, int b);
    public delegate void ICMPEvents_UserNotifiedEventHandler(int a, int b);
    public delegate void ICMPEvents_CameraPictureRemovedEventHandler(int a, int b);
    public delegate void ICMPEvents_EventFilterChangedEventHandler(int a, ElnoRa.CMP_EVENT_ID b, short c);
    public delegate void ICMPEvents_PickerControlStateChangedEventHandler(int a, short b, int c, short d);
    public delegate void ICMPEvents_ViewportChangedEventHandler(int a, short b, short c, int d, int e, int f, int g, int h, int i, int j, int k);
    public delegate void ICMPEvents_PictureCapturedEventHandler(int a, int b, string c, string d);
    public delegate void ICMPEvents_VideoCapturedEventHandler(int a, int b, string c, string d);
    public delegate void ICMPEvents_AudioCapturedEventHandler(int a, int b, string c, string d);
}
