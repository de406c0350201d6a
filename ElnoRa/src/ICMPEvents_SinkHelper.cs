/*
 * Receives ICMPEvents callbacks and hands each one to a delegate that other code has stored in a
 * public field of the sink. The sealed ICMPEvents_SinkHelper class implements the
 * ElnoRa.ICMPEvents interface, so any caller holding it through that interface reaches one of the
 * twenty-one callback methods below. Each method checks its own delegate field and, when it is
 * set, invokes it with the same arguments in the same order. When the field is null the event is
 * dropped without error. The fields are the only shared state, and only code in this assembly can
 * create an instance because the constructor is internal.
 */
namespace ElnoRa {
    /// <summary>Support class for the ICMPEvents event source</summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ICMPEvents_SinkHelper : ElnoRa.ICMPEvents {
        
        /// <summary>
        /// Each interface method has one delegate field, and code outside the class assigns or
        /// combines handlers here. A null field means that event is ignored. Because these are
        /// plain public fields rather than events, any holder of the instance can overwrite or
        /// clear them.
        /// </summary>
        public ElnoRa.ICMPEvents_SessionStateChangedEventHandler m_SessionStateChangedDelegate;
        
        public ElnoRa.ICMPEvents_ChannelStateChangedEventHandler m_ChannelStateChangedDelegate;
        
        public ElnoRa.ICMPEvents_OrientationChangedEventHandler m_OrientationChangedDelegate;
        
        /// <summary>
        /// The PictureTaken handler receives five values, including a CMP_IMAGE_FORMAT and a
        /// string, exactly as the caller supplied them.
        /// </summary>
        public ElnoRa.ICMPEvents_PictureTakenEventHandler m_PictureTakenDelegate;
        
        public ElnoRa.ICMPEvents_SMSStartedEventHandler m_SMSStartedDelegate;
        
        public ElnoRa.ICMPEvents_ButtonPressedEventHandler m_ButtonPressedDelegate;
        
        public ElnoRa.ICMPEvents_DisplaySettingsChangedEventHandler m_DisplaySettingsChangedDelegate;
        
        public ElnoRa.ICMPEvents_ScrollModeChangedEventHandler m_ScrollModeChangedDelegate;
        
        public ElnoRa.ICMPEvents_KeyboardStateChangedEventHandler m_KeyboardStateChangedDelegate;
        
        public ElnoRa.ICMPEvents_ViewportOriginChangedEventHandler m_ViewportOriginChangedDelegate;
        
        public ElnoRa.ICMPEvents_ButtonTargetChangedEventHandler m_ButtonTargetChangedDelegate;
        
        public ElnoRa.ICMPEvents_ControlStateChangedEventHandler m_ControlStateChangedDelegate;
        
        public ElnoRa.ICMPEvents_PhoneCallStartedEventHandler m_PhoneCallStartedDelegate;
        
        public ElnoRa.ICMPEvents_UserNotifiedEventHandler m_UserNotifiedDelegate;
        
        public ElnoRa.ICMPEvents_CameraPictureRemovedEventHandler m_CameraPictureRemovedDelegate;
        
        public ElnoRa.ICMPEvents_EventFilterChangedEventHandler m_EventFilterChangedDelegate;
        
        public ElnoRa.ICMPEvents_PickerControlStateChangedEventHandler m_PickerControlStateChangedDelegate;
        
        public ElnoRa.ICMPEvents_ViewportChangedEventHandler m_ViewportChangedDelegate;
        
        public ElnoRa.ICMPEvents_PictureCapturedEventHandler m_PictureCapturedDelegate;
        
        public ElnoRa.ICMPEvents_VideoCapturedEventHandler m_VideoCapturedDelegate;
        
        public ElnoRa.ICMPEvents_AudioCapturedEventHandler m_AudioCapturedDelegate;
        
        /// <summary>
        /// This integer is kept alongside the delegates. The constructor sets it to zero, and no
        /// method of this class reads or changes it afterward, so its value is whatever outside
        /// code stores there.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Resets the cookie and every delegate field to their defaults, which the runtime would
        /// already give them. The result is a fresh sink that forwards nothing until handlers are
        /// assigned.
        /// </summary>
        internal ICMPEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_SessionStateChangedDelegate = null;
            this.m_ChannelStateChangedDelegate = null;
            this.m_OrientationChangedDelegate = null;
            this.m_PictureTakenDelegate = null;
            this.m_SMSStartedDelegate = null;
            this.m_ButtonPressedDelegate = null;
            this.m_DisplaySettingsChangedDelegate = null;
            this.m_ScrollModeChangedDelegate = null;
            this.m_KeyboardStateChangedDelegate = null;
            this.m_ViewportOriginChangedDelegate = null;
            this.m_ButtonTargetChangedDelegate = null;
            this.m_ControlStateChangedDelegate = null;
            this.m_PhoneCallStartedDelegate = null;
            this.m_UserNotifiedDelegate = null;
            this.m_CameraPictureRemovedDelegate = null;
            this.m_EventFilterChangedDelegate = null;
            this.m_PickerControlStateChangedDelegate = null;
            this.m_ViewportChangedDelegate = null;
            this.m_PictureCapturedDelegate = null;
            this.m_VideoCapturedDelegate = null;
            this.m_AudioCapturedDelegate = null;
        }
        
        /// <summary>
        /// Every callback follows the same forwarding pattern: test the field, invoke it with the
        /// arguments untouched, and return. If the delegate holds several handlers, they run in the
        /// order they were combined, and an exception from a handler propagates back to the caller
        /// of this method.
        /// </summary>
        public void SessionStateChanged(ElnoRa.CMP_SESSION_STATE a) {
            if ((this.m_SessionStateChangedDelegate != null)) {
                this.m_SessionStateChangedDelegate(a);
                return;
            }
        }
        
        public void ChannelStateChanged(ElnoRa.CMP_CHANNEL_STATE a) {
            if ((this.m_ChannelStateChangedDelegate != null)) {
                this.m_ChannelStateChangedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Arguments are passed by position, so the handler's parameters must follow the same
        /// order: an int, two CMP_ORIENTATION_POSITION values, then a short.
        /// </summary>
        public void OrientationChanged(int a, ElnoRa.CMP_ORIENTATION_POSITION b, ElnoRa.CMP_ORIENTATION_POSITION c, short d) {
            if ((this.m_OrientationChangedDelegate != null)) {
                this.m_OrientationChangedDelegate(a, b, c, d);
                return;
            }
        }
        
        public void PictureTaken(int a, int b, ElnoRa.CMP_IMAGE_FORMAT c, int d, string e) {
            if ((this.m_PictureTakenDelegate != null)) {
                this.m_PictureTakenDelegate(a, b, c, d, e);
                return;
            }
        }
        
        /// <summary>
        /// SMSStarted, PhoneCallStarted, UserNotified and CameraPictureRemoved all take two ints.
        /// Each still has its own delegate type and field, so a handler set on one never sees the
        /// others' events.
        /// </summary>
        public void SMSStarted(int a, int b) {
            if ((this.m_SMSStartedDelegate != null)) {
                this.m_SMSStartedDelegate(a, b);
                return;
            }
        }
        
        public void ButtonPressed(ElnoRa.CMP_BUTTON_ID a) {
            if ((this.m_ButtonPressedDelegate != null)) {
                this.m_ButtonPressedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Ten arguments are relayed in order. No value is checked or converted here, so any range
        /// rules for them belong to the handler.
        /// </summary>
        public void DisplaySettingsChanged(short a, int b, int c, short d, int e, int f, ElnoRa.CMP_ORIENTATION_POSITION g, int h, int i, int j) {
            if ((this.m_DisplaySettingsChangedDelegate != null)) {
                this.m_DisplaySettingsChangedDelegate(a, b, c, d, e, f, g, h, i, j);
                return;
            }
        }
        
        public void ScrollModeChanged(int a, ElnoRa.CMP_SCROLL_MODE b) {
            if ((this.m_ScrollModeChangedDelegate != null)) {
                this.m_ScrollModeChangedDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// The three enum-typed arguments are forwarded as received, including values outside the
        /// named members, since a C# enum accepts any value of its underlying type.
        /// </summary>
        public void KeyboardStateChanged(int a, ElnoRa.CMP_KEYBOARD_TYPE b, short c, ElnoRa.CMP_KEYBOARD_AUTOCAPS d, ElnoRa.CMP_KEYBOARD_RETURNKEY e) {
            if ((this.m_KeyboardStateChangedDelegate != null)) {
                this.m_KeyboardStateChangedDelegate(a, b, c, d, e);
                return;
            }
        }
        
        public void ViewportOriginChanged(int a, int b, int c) {
            if ((this.m_ViewportOriginChangedDelegate != null)) {
                this.m_ViewportOriginChangedDelegate(a, b, c);
                return;
            }
        }
        
        public void ButtonTargetChanged(int a, ElnoRa.CMP_BUTTON_ID b, ElnoRa.CMP_BUTTON_TARGET c) {
            if ((this.m_ButtonTargetChangedDelegate != null)) {
                this.m_ButtonTargetChangedDelegate(a, b, c);
                return;
            }
        }
        
        public void ControlStateChanged(int a, short b) {
            if ((this.m_ControlStateChangedDelegate != null)) {
                this.m_ControlStateChangedDelegate(a, b);
                return;
            }
        }
        
        public void PhoneCallStarted(int a, int b) {
            if ((this.m_PhoneCallStartedDelegate != null)) {
                this.m_PhoneCallStartedDelegate(a, b);
                return;
            }
        }
        
        public void UserNotified(int a, int b) {
            if ((this.m_UserNotifiedDelegate != null)) {
                this.m_UserNotifiedDelegate(a, b);
                return;
            }
        }
        
        public void CameraPictureRemoved(int a, int b) {
            if ((this.m_CameraPictureRemovedDelegate != null)) {
                this.m_CameraPictureRemovedDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// The CMP_EVENT_ID and short describing the filter change pass straight through. Filtering
        /// itself is not applied in this class, so every call reaches the handler when one is set.
        /// </summary>
        public void EventFilterChanged(int a, ElnoRa.CMP_EVENT_ID b, short c) {
            if ((this.m_EventFilterChangedDelegate != null)) {
                this.m_EventFilterChangedDelegate(a, b, c);
                return;
            }
        }
        
        public void PickerControlStateChanged(int a, short b, int c, short d) {
            if ((this.m_PickerControlStateChangedDelegate != null)) {
                this.m_PickerControlStateChangedDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        /// Eleven parameters make this the longest signature here. The delegate type must list them
        /// in this same int/short order, or the invocation below will not compile.
        /// </summary>
        public void ViewportChanged(int a, short b, short c, int d, int e, int f, int g, int h, int i, int j, int k) {
            if ((this.m_ViewportChangedDelegate != null)) {
                this.m_ViewportChangedDelegate(a, b, c, d, e, f, g, h, i, j, k);
                return;
            }
        }
        
        /// <summary>
        /// PictureCaptured, VideoCaptured and AudioCaptured share the signature (int, int, string,
        /// string) but use separate delegate fields. Assigning one handler does not wire up the
        /// other two.
        /// </summary>
        public void PictureCaptured(int a, int b, string c, string d) {
            if ((this.m_PictureCapturedDelegate != null)) {
                this.m_PictureCapturedDelegate(a, b, c, d);
                return;
            }
        }
        
        public void VideoCaptured(int a, int b, string c, string d) {
            if ((this.m_VideoCapturedDelegate != null)) {
                this.m_VideoCapturedDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        /// As with the other callbacks, a null delegate makes this call a silent no-op. The string
        /// arguments are handed on as the same references, null included, without copying or
        /// validation.
        /// </summary>
        public void AudioCaptured(int a, int b, string c, string d) {
            if ((this.m_AudioCapturedDelegate != null)) {
                this.m_AudioCapturedDelegate(a, b, c, d);
                return;
            }
        }
    }
}
