namespace Obrotro.XaAdminMobile.ViewModel
{
    using System;
    using Obrotro.Cmp;
    using Obrotro.XaAdminMobile.Model;

    /// <summary>
    /// Defines Popup *button type*, which represents a button ID and its predefined label.
    /// </summary>
    internal enum PopupButtonType
    {
        /// <summary>
        /// The cancel button type.
        /// </summary>
        Cancel,

        /// <summary>
        /// The OK button type.
        /// </summary>
        OK,
    }

    /// <summary>
    /// Defines the Popup button appearance.
    /// </summary>
    internal enum PopupButtonAppearance
    {
        /// <summary>
        /// The default button color.
        /// </summary>
        Default,

        /// <summary>
        /// Override the default button color with the "close or cancel" button appearance.
        /// </summary>
        CloseCancel,

        /// <summary>
        /// Destructive or "warning" button appearance.
        /// </summary>
        Warning,
    }

    /// <summary>
    /// Defines which session fields a search applies to.
    /// </summary>
    [Flags]
    internal enum SessionSearchOptions
    {
        /// <summary>
        /// No fields.
        /// </summary>
        None = 0,

        /// <summary>
        /// The user field.
        /// </summary>
        User = 1,

        /// <summary>
        /// The application field.
        /// </summary>
        App = 2,

        /// <summary>
        /// The server field.
        /// </summary>
        Server = 4,

        /// <summary>
        /// All fields.
        /// </summary>
        All = User | App | Server,
    }
}
