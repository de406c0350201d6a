namespace Obrotro.XaAdminMobile.ViewModel
{
    using System.ComponentModel;

    /// <summary>
    /// The error banner of a page: a message, or null when there is no error.
    /// </summary>
    internal class ErrorStatusViewModel : INotifyPropertyChanged
    {
        private string errorMessage;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }

            set
            {
                if (!string.Equals(this.errorMessage, value))
                {
                    this.errorMessage = value;
                    this.PropertyChanged.Raise(this, new PropertyChangedEventArgs("ErrorMessage"));
                }
            }
        }
    }
}
