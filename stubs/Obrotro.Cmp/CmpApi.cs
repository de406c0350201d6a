// Stand-in for the mobility SDK's managed layer (Obrotro.Cmp): the members the program calls, on
// top of the stand-in Device. Window sizing, DPI scaling and the on-screen keyboard belong to the
// real runtime and are not rebuilt here.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using ElnoRa;

namespace Obrotro.Cmp
{
    public enum DeviceType
    {
        /// <summary>
        /// No device is connected.
        /// </summary>
        Unknown,
        Phone,
        Tablet,
    }

    public enum ButtonId
    {
        Back = CMP_BUTTON_ID.CMP_BUTTON_BACK,
    }

    public enum ButtonTarget
    {
        NotRendered,
        Navigation,
    }

    /// <summary>
    /// The connection to the device; its events arrive through ElnoRa's event provider.
    /// </summary>
    public sealed class CmpApi : IDisposable
    {
        private readonly ICMPEvents_EventProvider events;

        public CmpApi()
        {
            this.Device = new Device();
            this.events = new ICMPEvents_EventProvider(this.Device);
        }

        public Device Device { get; private set; }

        public ICMPEvents_Event Events
        {
            get { return this.events; }
        }

        public void SetButtonTarget(ButtonId button, ButtonTarget target)
        {
            this.Device.SetButtonTarget(button, target);
        }

        public void Dispose()
        {
            this.events.Dispose();
        }
    }

    public class CmpWpfApi
    {
        public CmpWpfApi(CmpApi api, ReferenceDpi referenceDpi)
        {
            this.Input = new Input(api);
            this.LayoutTracker = new LayoutTracker(api);
        }

        public Input Input { get; private set; }

        public LayoutTracker LayoutTracker { get; private set; }
    }

    public class Input
    {
        /// <summary>
        /// The dispatcher of the thread that created the API, on which ButtonPressed is raised.
        /// </summary>
        private readonly Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

        internal Input(CmpApi api)
        {
            api.Events.ButtonPressed += button => this.dispatcher.BeginInvoke(new Action(() =>
            {
                var handler = this.ButtonPressed;
                if (handler != null)
                {
                    handler(this, new ButtonPressedArgs((ButtonId)button));
                }
            }));
        }

        public event EventHandler<ButtonPressedArgs> ButtonPressed;
    }

    public class ButtonPressedArgs : EventArgs
    {
        public ButtonPressedArgs(ButtonId button)
        {
            this.Button = button;
        }

        public ButtonId Button { get; private set; }
    }

    public class LayoutTracker : INotifyPropertyChanged
    {
        internal LayoutTracker(CmpApi api)
        {
            this.FormFactor = api.Device.DeviceType;
        }

        /// <summary>
        /// The stand-in device keeps its type, so this never changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
        }

        public DeviceType FormFactor { get; private set; }
    }

    public class ReferenceDpi
    {
        public ReferenceDpi(int horizontal, int vertical)
        {
        }
    }

    public static class AutoWindowLayout
    {
        public static Size DefaultWindowSize { get; set; }
    }

    public static class ClientKeyboardController
    {
        /// <summary>
        /// The stand-in device shows no keyboard, so there is nothing to hide.
        /// </summary>
        public static void HideKeyboard()
        {
        }
    }
}
