namespace Obrotro.XaAdminMobile.MSRA
{
    /// <summary>
    /// Ref: MSRA Connection File Format 
    /// https://msdn.microsoft.com/en-us/library/cc240260.aspx
    /// </summary>
    internal class SessionDetails
    {
        /// <summary>
        /// Gets or sets the Machine Name of the server,which has to be connected
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the User Name ,i.e whose session has to be remotely connected
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the Session ID of the user,whose session has to be remotely connected
        /// </summary>
        public string SessionID { get; set; }

        /// <summary>
        /// Gets or sets the domain name of the remote server
        /// </summary>
        public string DomainName { get; set; }
    }
}
