/*
 * View model for one button shown in a PopupWindow, exposing a command, a text label and the
 * background and foreground brushes to draw it with. One constructor builds a standard OK or
 * Cancel button that closes the given window with a true or false dialog result. The other wraps
 * any caller-supplied command, label and appearance. The four brushes are static and shared by
 * every button, and the two brush properties pick from them by the stored appearance.
 */
using System;
using Obrotro.Cmp;
using System.Windows.Input;
using System.Windows.Media;

namespace Obrotro.XaAdminMobile.ViewModel
{
    /// <summary>
    ///  ViewModel for a single buttin
    /// </summary>
    internal class PopupButtonViewModel
    {
        /// <summary>
        /// Our "brush" to determine color of the button
        /// </summary>
        private readonly PopupButtonAppearance brushType;

        /// <summary>
        /// Used to have a cancel and accept button
        /// </summary>
        public PopupButtonViewModel(PopupWindow window, PopupButtonType type)
        {
            // The window is captured by the command closures below, so it must be present now
            // rather than failing later when the button is pressed.
            if (window == null)
            {
                throw new ArgumentNullException("window");
            }
            // Only Cancel gets special treatment; every other PopupButtonType value falls to the
            // default branch and becomes an OK button.
            switch (type)
            {
                case PopupButtonType.Cancel:
                    this.brushType = PopupButtonAppearance.CloseCancel;
                    this.PopupLabel = "Cancel";
                    this.PopupCommand = new DelegateCommand((()=>
                        {
                            // The result is set before Close so it is already in place when the
                            // window closes.
                            window.DialogResult = false;
                            window.Close();
                        }));
                    break;

                default:
                    this.brushType = PopupButtonAppearance.Default;
                    this.PopupLabel = "OK";
                    this.PopupCommand = new DelegateCommand((() =>
                    {
                        window.DialogResult = true;
                        window.Close();
                    }));
                    break;
            }

        }

        /// <summary>
        /// Alows additional buttons
        /// </summary>
        public PopupButtonViewModel(ICommand command, string label, PopupButtonAppearance buttonType)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            // Empty labels are rejected as well as null, both reported through
            // ArgumentNullException.
            if (String.IsNullOrEmpty(label))
            {
                throw new ArgumentNullException("label");
            }
            this.PopupCommand = command;
            this.PopupLabel = label;
            // The appearance is stored as given and not validated; a value outside the three
            // handled cases makes both brush properties return null.
            this.brushType = buttonType;
        }

        /// <summary>
        /// Gets / sets the popup command
        /// </summary>
        public ICommand PopupCommand { get; private set; }

        /// <summary>
        /// Gets / sets the popup label
        /// </summary>
        public string PopupLabel { get; private set; }

        /// <summary>
        /// Cached to save memory (for each button)
        /// </summary>
        private static SolidColorBrush RedBrush =
            new SolidColorBrush((Color) ColorConverter.ConvertFromString("#FF8E0000"));

        /// <summary>
        /// Light grey used as the background of Default buttons.
        /// </summary>
        private static SolidColorBrush PlainBrush =
             new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFBEBEBE"));

        /// <summary>
        /// Black serves both as the Cancel background and the Default text colour, so one instance
        /// is shared by two roles.
        /// </summary>
        private static SolidColorBrush BlackBrush =
            new SolidColorBrush((Color) ColorConverter.ConvertFromString("Black"));

        private static SolidColorBrush WhiteBrush =
            new SolidColorBrush((Color)ColorConverter.ConvertFromString("White"));
    
        /// <summary>
        /// Background brush changs with our type
        /// </summary>
        public Brush BackgroundBrush
        {
            get {

                Brush answer = null;
                // For example, a Warning button gets the red background here and white text from
                // ForegroundBrush, while a Cancel button gets black with white text.
                switch (brushType)
                {
                    case PopupButtonAppearance.CloseCancel:
                        answer = BlackBrush;
                        break;

                    case PopupButtonAppearance.Default:
                        answer = PlainBrush;
                        break;

                    case PopupButtonAppearance.Warning:
                        answer = RedBrush;
                        break;
                }
                return answer;
            }
        }

        /// <summary>
        /// Foreground changes with our type
        /// </summary>
        public Brush ForegroundBrush
        {
            get
            {
                Brush answer = null;
                // Each case pairs with BackgroundBrush for contrast: white on black or red, black
                // on light grey.
                switch (brushType)
                {
                    case PopupButtonAppearance.CloseCancel:
                        answer = WhiteBrush;
                        break;

                    case PopupButtonAppearance.Default:
                        answer = BlackBrush;
                        break;

                    case PopupButtonAppearance.Warning:
                        answer = WhiteBrush;
                        break;
                }
                return answer;
            }
        }

    }
}
