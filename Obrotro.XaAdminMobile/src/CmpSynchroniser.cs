namespace Obrotro.XaAdminMobile
{
    using System;
    using ElnoRa;
    using Obrotro.Cmp;

    /// <summary>
    /// Keeps the device's back button target equal to BackButtonTarget, also after the device
    /// session reconnects.
    /// </summary>
    internal class CmpSynchroniser
    {
        private readonly App app;
        private readonly CmpApi cmpApi;
        private ButtonTarget backButtonTarget = ButtonTarget.NotRendered;

        internal CmpSynchroniser(App app, CmpApi cmpApi)
        {
            if (app == null)
            {
                throw new ArgumentNullException("app");
            }

            if (cmpApi == null)
            {
                throw new ArgumentNullException("cmpApi");
            }

            this.app = app;
            this.cmpApi = cmpApi;
            this.cmpApi.Events.SessionStateChanged += this.CmpApi_SessionStateChanged;
        }

        /// <summary>
        /// Gets or sets the target of the device's back button; each value goes to the device.
        /// </summary>
        public ButtonTarget BackButtonTarget
        {
            get
            {
                return this.backButtonTarget;
            }

            set
            {
                this.backButtonTarget = value;
                this.cmpApi.SetButtonTarget(ButtonId.Back, value);
            }
        }

        /// <summary>
        /// A reconnected device has lost the target, so the last one is sent again, on the UI
        /// thread.
        /// </summary>
        private void CmpApi_SessionStateChanged(CMP_SESSION_STATE state)
        {
            if (state == CMP_SESSION_STATE.CMP_SESSION_STATE_CONNECTED)
            {
                this.app.Dispatch(() => this.cmpApi.SetButtonTarget(ButtonId.Back, this.backButtonTarget));
            }
        }
    }
}
