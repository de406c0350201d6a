/*
 * Builds the application's shared services at startup: a CMP API with its WPF wrapper and
 * synchroniser, then the model and a view-model manager that receives it. On exit it disposes the
 * CMP API and the model, and the static TypedApp reference gives other code access to these
 * services.
 */
using System;
using System.Windows;

namespace Obrotro.XaAdminMobile
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // The static reference is set before any service is built, so TypedApp already returns
            // this instance while the constructor runs.
            thisRef = this;
            Exit += new ExitEventHandler(App_Exit);

            cmpApi = new Obrotro.Cmp.CmpApi();
            wpfCmpApi = new Cmp.CmpWpfApi(cmpApi, new Obrotro.Cmp.ReferenceDpi(ReferenceAppDpi, ReferenceAppDpi));
            Obrotro.Cmp.AutoWindowLayout.DefaultWindowSize = new Size(1024, 768);
            this.cmpSync = new CmpSynchroniser(this, this.cmpApi);

            modelBase = Obrotro.XaAdminMobile.Model.ModelFactory.Create();
            // The model is created first because the view-model manager is given it here.
            vmMgr = new Obrotro.XaAdminMobile.ViewModel.ViewModelManager(this, modelBase);
        }

        public static App TypedApp
        {
            get { return thisRef; }
        }

        internal CmpSynchroniser CmpSynchroniser
        {
            get { return this.cmpSync; }
        }

        internal Cmp.CmpWpfApi CmpWpfApi
        {
            get { return this.wpfCmpApi; }
        }

        internal void Dispatch(Action action)
        {
            if (action != null)
            {
                // BeginInvoke queues the action on the dispatcher and returns without waiting for
                // it to run.
                this.Dispatcher.BeginInvoke(action);
            }
        }

        internal Obrotro.XaAdminMobile.Model.IModelBase Model
        {
            get { return modelBase; }
        }

        internal Obrotro.XaAdminMobile.ViewModel.ViewModelManager ViewModel
        {
            get { return vmMgr; }
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            if (cmpApi != null)
            {
                cmpApi.Dispose();
            }

            if (modelBase != null)
            {
                modelBase.Dispose();
            }
        }

        /// <summary>
        /// Used for both the X and Y values of the reference DPI passed to the WPF CMP API.
        /// </summary>
        private const int ReferenceAppDpi = 163;

        private static App thisRef;
        private Obrotro.Cmp.CmpApi cmpApi;
        private Obrotro.Cmp.CmpWpfApi wpfCmpApi;
        private CmpSynchroniser cmpSync;
        private readonly Obrotro.XaAdminMobile.Model.IModelBase modelBase;
        private readonly Obrotro.XaAdminMobile.ViewModel.ViewModelManager vmMgr;
    }
}
