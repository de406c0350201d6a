namespace Obrotro.XaAdminMobile.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// A generic view model for the LoadingStatus User Control
    /// </summary>
    internal class LoadingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The delegate is queried on every property read, so the view model caches no loading
        /// state and always reflects the owner's current answer.
        /// </summary>
        private readonly Func<bool> isLoadingDelegate;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingViewModel" /> class.
        /// </summary>
        /// <param name="checkIfLoading">A method to determine the return value for the <see cref="LoadingViewModel.IsLoading"/> property.</param>
        /// <exception cref="ArgumentNullException"><paramref name="checkIfLoading"/> is <see langword="null"/>.</exception>
        public LoadingViewModel(Func<bool> checkIfLoading)
        {
            // Rejecting null here guarantees the getters never hit a null delegate later.
            if (checkIfLoading == null)
            {
                throw new ArgumentNullException("checkIfLoading");
            }

            this.isLoadingDelegate = checkIfLoading;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a value indicating whether this instance is loading.
        /// </summary>
        /// <value><see langword="true"/> if this instance is loading; otherwise, <see langword="false"/>.</value>
        public bool IsLoading
        {
            get
            {
                return this.isLoadingDelegate.Invoke();
            }
        }

        /// <summary>
        /// Gets the visibility of the loading indicator.
        /// </summary>
        public Visibility LoadingVisibility
        {
            get
            {
                // Evaluated independently of IsLoading, so the two properties can disagree if the
                // delegate changes between reads.
                if (!this.isLoadingDelegate.Invoke())
                {
                    // Collapsed rather than Hidden, so the indicator takes no layout space when
                    // idle.
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Notifies all UI elements that are bound to this view model that the data has changed.
        /// You can also use this method in event handling methods to raise the <see cref="PropertyChanged"/> event of this class.
        /// </summary>
        public void NotifyChanged()
        {
            // Bindings only re-read the delegate when told; callers must invoke this whenever the
            // loading condition changes, or the UI stays stale.
            this.OnPropertyChanged("IsLoading");
            this.OnPropertyChanged("LoadingVisibility");
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first avoids a race where the last subscriber detaches between
            // the null check and the call.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
