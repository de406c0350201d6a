// Stand-in for the mobile device and the mobility runtime that reaches it: the COM event source of
// ElnoRa.ICMPEvents. Its device type comes from the environment variable OBROTRO_DEVICE (Phone or
// Tablet; unset: no device is connected). It raises ButtonPressed and SessionStateChanged on the
// sinks advised on its connection point when PressButton and ChangeSessionState are called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using ElnoRa;

namespace Obrotro.Cmp
{
    public sealed class Device : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, ICMPEvents> sinks = new Dictionary<int, ICMPEvents>();
        private readonly Dictionary<ButtonId, ButtonTarget> buttonTargets = new Dictionary<ButtonId, ButtonTarget>();
        private int lastCookie;

        public Device()
        {
            DeviceType type;
            this.DeviceType = Enum.TryParse(Environment.GetEnvironmentVariable("OBROTRO_DEVICE"), true, out type) ? type : DeviceType.Unknown;
        }

        public DeviceType DeviceType { get; private set; }

        /// <summary>
        /// What the button does on the device; NotRendered until a target is set.
        /// </summary>
        public ButtonTarget GetButtonTarget(ButtonId button)
        {
            lock (this.sinks)
            {
                ButtonTarget target;
                return this.buttonTargets.TryGetValue(button, out target) ? target : ButtonTarget.NotRendered;
            }
        }

        public void SetButtonTarget(ButtonId button, ButtonTarget target)
        {
            lock (this.sinks)
            {
                this.buttonTargets[button] = target;
            }
        }

        public void PressButton(CMP_BUTTON_ID button)
        {
            foreach (ICMPEvents sink in this.AdvisedSinks())
            {
                sink.ButtonPressed(button);
            }
        }

        public void ChangeSessionState(CMP_SESSION_STATE state)
        {
            foreach (ICMPEvents sink in this.AdvisedSinks())
            {
                sink.SessionStateChanged(state);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == typeof(ICMPEvents).GUID ? this : null;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(ICMPEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (this.sinks)
            {
                pdwCookie = ++this.lastCookie;
                this.sinks[pdwCookie] = (ICMPEvents)pUnkSink;
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (this.sinks)
            {
                this.sinks.Remove(dwCookie);
            }
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        private ICMPEvents[] AdvisedSinks()
        {
            lock (this.sinks)
            {
                return this.sinks.Values.ToArray();
            }
        }
    }
}
