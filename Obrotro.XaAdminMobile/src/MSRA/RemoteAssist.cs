#pragma warning disable 618

using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Windows;

using Obrotro.XaAdminMobile.Util;
using System.Windows.Automation;
using System.Reflection;
using System.Runtime.Serialization;

namespace Obrotro.XaAdminMobile.MSRA
{
    #region Exception class for handling exceptions thrown by the Automation work

    /// <summary>
    /// Represents errors that occur during application execution.
    /// </summary>
    [Serializable]
    public class RemoteAssistException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the <cref="System.Exception"/> class.
        /// </summary>
        public RemoteAssistException()
            : base()
        {
        }

       /// <summary>
       /// Initializes a new instance of the <cref="System.Exception"/> class with a specified error message.
       /// </summary>
       /// <param name="message">The message that describes the error.</param>
        public RemoteAssistException(string message)
             : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <cref="System.Exception"/> class with a specified error message 
        ///     and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">
        ///     The exception that is the cause of the current exception, or a null reference 
        ///     (Nothing in Visual Basic) if no inner exception is specified.
        /// </param>
        public RemoteAssistException(string message, Exception inner)
             : base(message, inner)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the Exception class with serialized data.
        /// </summary>
        /// <param name="info">
        ///     The object that holds the serialized object data.
        /// </param>
        /// <param name="context">
        ///     The contextual information about the source or destination.
        /// </param>
        protected RemoteAssistException(SerializationInfo info, StreamingContext context)
             : base(info, context)
        {
        }
    }

    #endregion

    /// <summary>
    /// Class to manage Windows Remote Assistance functionality, 
    ///     starting MSRA in particular.
    /// </summary>
    static class RemoteAssist
    {
        #region Methods

        /// <summary>
        /// Shells an instance of Windows Remote Assistance and waits for it to initialize. 
        ///     Then automates it to send a connection to the user's session.
        /// </summary>
        /// <param name="sessionDetails">
        ///     The details of the session to connect to.
        /// </param>
        public static void LaunchMsra(SessionDetails sessionDetails)
        {
            // Validate the parameter
            if (sessionDetails == null)
            {
                throw new ArgumentNullException("sessionDetails");
            }

            // Launch the MSRA functionality on another thread so the UI doesn't hang while waiting for apps to start
            ThreadPool.QueueUserWorkItem(
                (wi) =>
                {
                    Process msraProcess = null;
                    try
                    {
                        // Start the MSRA application
                        msraProcess = StartMSRAProcess(sessionDetails);

                        // Process.Start may return null, in which case no automation is tried.
                        if (msraProcess != null)
                        {
                            // Give just a little time for the app to get loaded; shouldn't need much
                            Thread.Sleep(500);

                            // Automate MSRA (click on the correct session to offer)
                            DriveMSRA(sessionDetails);
                        }
                    }
                    catch (Win32Exception we)
                    {
                        // The Windows Remote Assistance process MSRA.EXE could not be started
                        FTrace.Except(MethodBase.GetCurrentMethod(), we);
                        // The popup touches WPF UI, so it must be marshalled to the dispatcher
                        // thread rather than shown from the pool thread.
                        App.TypedApp.Dispatch(() =>
                        {
                            PopupHelper.ShowAcknowledgePopup("Failed to start Remote Assistance:", we.Message);
                        });
                    }
                    catch (InvalidOperationException ie)
                    {
                        // Process and automation failures in these two cases are only traced; the
                        // user sees no message.
                        FTrace.Except(MethodBase.GetCurrentMethod(), ie);
                    }
                    catch (FileNotFoundException fnfe)
                    {
                        FTrace.Except(MethodBase.GetCurrentMethod(), fnfe);
                    }
                    catch (RemoteAssistException rae)
                    {
                        FTrace.Except(MethodBase.GetCurrentMethod(), rae);
                        // When automation fails, the half-driven MSRA window is killed so it is
                        // not left open; errors from Kill are ignored because the process may
                        // already have exited.
                        if (msraProcess != null)
                        {
                            try
                            {
                                msraProcess.Kill();
                            }
                            catch (Win32Exception)
                            {
                            }
                            catch (NotSupportedException)
                            {
                            }
                            catch (InvalidOperationException)
                            {
                            }
                        }

                        App.TypedApp.Dispatch(() =>
                        {
                            PopupHelper.ShowAcknowledgePopup("Remote Assist Error:", rae.Message);
                        });
                    }
                    finally
                    {
                        if (msraProcess != null)
                        {
                            msraProcess.Dispose();
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Calls the Win32 API to start Windows Remote Assistance (as an offeree).
        /// </summary>
        /// <param name="sessionDetails">
        /// The <see cref="SessionDetails"/> object.
        /// </param>
        private static Process StartMSRAProcess(SessionDetails sessionDetails)
        {
            // Quotes are stripped so the server name cannot end the quoted argument early; a null
            // name becomes an empty quoted argument.
            string serverName = (sessionDetails.ServerName ?? string.Empty).Replace("\"", string.Empty);

            ProcessStartInfo psi = new ProcessStartInfo()
            {
                FileName = "MSRA.EXE",
                Arguments = "/offerra \"" + serverName + "\""
            };

            return Process.Start(psi);
        }

        /// <summary>
        /// Remotely drives Remote Assistance to send the user a helpful screen-sharing session.
        /// </summary>
        /// <param name="sessionDetails">
        /// The <see cref="SessionDetails"/> object.
        /// </param>
        private static void DriveMSRA(SessionDetails sessionDetails)
        {
            // Find the MSRA app window first
            AutomationElement rootAppEl = AutomationElement.RootElement;

            // Get the Remote Assistance MSRA application element once the window has initialized
            AutomationElement msraEl = null;
            // Polls up to 50 times with a 100 ms pause, about 5 seconds plus the earlier 500 ms
            // wait, before giving up.
            int retryCnt = 0;
            do
            {
                msraEl = rootAppEl.FindFirst(
                    TreeScope.Children, new PropertyCondition(AutomationElement.NameProperty, "Windows Remote Assistance"));

                FTrace.Trace5(MethodBase.GetCurrentMethod(), "Looking for Windows Remote Assistance . . . ");
                retryCnt++;

                Thread.Sleep(100);
            }
            while (msraEl == null && retryCnt < 50);

            if (msraEl == null)
            {
                throw new RemoteAssistException("Failed to find the Windows Remote Assistance application.");
            }

            //
            // At this point, we have found the Remote Assistance app, so we start the
            //  process of driving it to get to our little screen-sharing session
            //

            // Enumerate the controls tree to find all relevant objects
            FTrace.Trace5(MethodBase.GetCurrentMethod(), "Enumerating the controls tree to find all relevant objects");

            PropertyCondition propName = new PropertyCondition(AutomationElement.NameProperty, "Windows Remote Assistance");
            PropertyCondition propControlType = new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.Pane);

            // The localized control type "dialog" is matched without case but depends on the
            // display language of Windows.
            PropertyCondition propLocalizedControlType = new PropertyCondition(AutomationElement.LocalizedControlTypeProperty, "dialog", PropertyConditionFlags.IgnoreCase);

            AndCondition propConditions = new AndCondition(propName, propControlType, propLocalizedControlType);
            AutomationElement mainPaneEl = msraEl.FindFirst(TreeScope.Children, propConditions);

            if (mainPaneEl == null)
            {
                throw new RemoteAssistException("Failed to find Windows Remote Assistance dialog.");
            }

            AutomationElement comboboxEl = mainPaneEl.FindFirst(
                TreeScope.Children, new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.ComboBox));

            if (comboboxEl == null)
            {
                throw new RemoteAssistException("Failed to find the Windows Remote Asistance session dialog.");
            }

            // Expand/Collapse the combobox
            SelectListItem(comboboxEl, sessionDetails);
        }

        /// <summary>
        /// Search and select the specified list item. 
        /// Expnad the list item so that we are able to get a list of items. And we should collapse it anyway. 
        /// So we should do this anyway and it seems that search a list item it not expanded is quicker.
        /// </summary>
        /// <param name="element"> 
        /// Parent element reference of specified list item. 
        /// </param>
        /// <param name="sessionDetails">
        /// Session information.
        /// </param>
        private static void SelectListItem(AutomationElement element, SessionDetails sessionDetails)
        {
            // Pattern: 
            // Device name + "\" + User Name + ":" + Session ID
            // User Name maybe null (anonymous access)
            AutomationElement listEl = element.FindFirst(
                TreeScope.Children, new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.List));

            ((ExpandCollapsePattern)element.GetCurrentPattern(ExpandCollapsePattern.Pattern)).Expand();
            ((ExpandCollapsePattern)element.GetCurrentPattern(ExpandCollapsePattern.Pattern)).Collapse();

            // Built as domain name, backslash, user name, colon, session id; for example a domain
            // of CORP, a user of alice and session 3 give "CORP\alice:3". A null user name gives
            // "CORP\:3".
            string listItemName = sessionDetails.DomainName + "\\" + sessionDetails.UserName + ":" + sessionDetails.SessionID;

            AutomationElement itemEl = listEl.FindFirst(
                TreeScope.Children, new PropertyCondition(AutomationElement.NameProperty, listItemName, PropertyConditionFlags.IgnoreCase));

            if (itemEl != null)
            {
                SelectionItemPattern itemSelPattern = (SelectionItemPattern)itemEl.GetCurrentPattern(SelectionItemPattern.Pattern);
                itemSelPattern.Select();
            }
            else
            {
                throw new RemoteAssistException("Couldn't find the user session in the Remote Assistance app: " + listItemName);
            }
        }

        #endregion
    }
}
