/*
 * Defines integer-valued enums for sessions, viewports and buttons, plus several enums with no
 * members; none declares methods or shared state.
 */
namespace ElnoRa
{
    /// <summary>
    /// CMP_SESSION_OPTION
    /// </summary>
    public enum CMP_SESSION_OPTION
    {
        
        /// <summary>
        /// The values 1 and 2 are distinct bits, so options can be OR-ed together, but without a
        /// Flags attribute, ToString prints a combined value as a bare number.
        /// </summary>
        CMP_SESSION_OPTION_IGNORE_FOREGROUND_CHECK = 1,
        
        CMP_SESSION_OPTION_DISABLE_CACHE = 2,
    }

    /// <summary>
    /// CMP_SESSION_STATE
    /// </summary>
    public enum CMP_SESSION_STATE
    {
        
        /// <summary>
        /// Zero makes this the default of an uninitialized CMP_SESSION_STATE field.
        /// </summary>
        CMP_SESSION_STATE_INITIAL = 0,
        
        CMP_SESSION_STATE_CONNECTED = 1,
        
        CMP_SESSION_STATE_DISCONNECTED = 2,
        
        CMP_SESSION_STATE_LOCKED = 3,
        
        CMP_SESSION_STATE_UNLOCKED = 4,
        
        CMP_SESSION_STATE_LOGGED_ON = 5,
        
        CMP_SESSION_STATE_LOGGED_OFF = 6,
        
        CMP_SESSION_STATE_CONSOLE = 7,
    }

    /// <summary>
    /// CMP_VIEWPORT_VALID_FLAGS
    /// </summary>
    public enum CMP_VIEWPORT_VALID_FLAGS
    {
        
        /// <summary>
        /// The values 1, 2 and 4 are single bits, so a combined value of 6 marks both viewports
        /// valid.
        /// </summary>
        CMP_VIEWPORT_VALID_FLAG_ZOOM_FACTOR = 1,
        
        CMP_VIEWPORT_VALID_FLAG_SERVER_VIEWPORT = 2,
        
        CMP_VIEWPORT_VALID_FLAG_CLIENT_VIEWPORT = 4,
    }

    /// <summary>
    /// CMP_BUTTON_ID
    /// </summary>
    public enum CMP_BUTTON_ID
    {
        CMP_BUTTON_BACK = 1,
    }

    /// <summary>
    /// With no members, only default zero or cast integers can occur.
    /// </summary>
    public enum CMP_CHANNEL_STATE { }

    public enum CMP_ORIENTATION_POSITION { }

    public enum CMP_IMAGE_FORMAT { }

    public enum CMP_SCROLL_MODE { }

    public enum CMP_KEYBOARD_TYPE { }

    public enum CMP_KEYBOARD_AUTOCAPS { }

    public enum CMP_KEYBOARD_RETURNKEY { }

    public enum CMP_BUTTON_TARGET { }

    public enum CMP_EVENT_ID { }
}
