/*
 * Gives tests a farm and a clean settings key as shared fixtures. Each test's TestFarm writes the
 * default farm of two servers and three sessions, then snapshots and deletes the settings key
 * under HKEY_CURRENT_USER. Dispose deletes whatever the test left there and writes the snapshot
 * back. Server and Session build the XML elements that tests pass to Write. WaitFor polls a
 * condition for work running in the background. Test parallelization is turned off for the
 * assembly because the environment variable and the registry key are shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obrotro.XaAdminMobile.Tests
{
    /// <summary>
    /// A farm file of the test's own, reached through OBROTRO_FARM, with the program's settings
    /// key cleared for the test and restored afterwards. Each write makes a new file, and files
    /// stay until the run ends, so work a model queued never reads a file half written or gone.
    /// </summary>
    internal sealed class TestFarm : IDisposable
    {
        /// <summary>
        /// Opened under HKEY_CURRENT_USER.
        /// </summary>
        internal const string RegPath = "Software\\Obrotro\\MobileXenAppAdmin";

        /// <summary>
        /// One folder per test run, created when the type is first used and shared by all
        /// instances.
        /// </summary>
        private static readonly string Folder = CreateFolder();

        /// <summary>
        /// Each entry holds a name, value and kind; null when the key did not exist, so Dispose
        /// then leaves no key behind.
        /// </summary>
        private readonly object[] savedSettings;

        internal TestFarm()
        {
            // Session id 1 appears on both servers, so an id alone does not identify a session.
            this.Write(
                Server("SRV1", 2500), Server("SRV2", 7500),
                Session(1, "SRV1", "CORP\\ann", "Notepad"),
                Session(2, "SRV1", "CORP\\ben", "Excel"),
                Session(1, "SRV2", "CORP\\cat", "Word"));

            using (var key = Registry.CurrentUser.OpenSubKey(RegPath))
            {
                // The value kind is kept so Dispose rewrites each value with its original registry
                // type.
                this.savedSettings = key == null ? null : key.GetValueNames().Select(name => new object[] { name, key.GetValue(name), key.GetValueKind(name) }).ToArray();
            }

            // false suppresses the exception when the key is absent.
            Registry.CurrentUser.DeleteSubKeyTree(RegPath, false);
        }

        internal string Path { get; private set; }

        internal XElement[] Sessions
        {
            // Loads the file afresh on each read, so it shows changes the model made to the
            // current file.
            get { return XDocument.Load(this.Path).Root.Elements("Session").ToArray(); }
        }

        internal static XElement Server(string name, uint load)
        {
            // The zone derives from the name, e.g. SRV1 gives "Zone of SRV1", as ModelTests
            // asserts.
            return new XElement("Server", new XAttribute("ServerName", name), new XAttribute("Load", load), new XAttribute("ZoneName", "Zone of " + name));
        }

        internal static XElement Session(int id, string server, string account, string app)
        {
            // The client name derives from the id, so session 2 gets "CLIENT-2".
            return new XElement("Session",
                new XAttribute("SessionId", id), new XAttribute("ServerName", server), new XAttribute("AccountName", account),
                new XAttribute("BrowserName", app), new XAttribute("State", "Active"), new XAttribute("LogOnTime", "2026-12-01T08:00:00"),
                new XAttribute("ClientName", "CLIENT-" + id), new XAttribute("HorizontalResolution", 1024));
        }

        internal void Write(params XElement[] content)
        {
            // A new GUID name on every write leaves earlier files untouched.
            this.Path = System.IO.Path.Combine(Folder, Guid.NewGuid() + ".xml");
            new XDocument(new XElement("Farm", content)).Save(this.Path);
            // Points OBROTRO_FARM at the file just written, so reads that follow go to it.
            Environment.SetEnvironmentVariable("OBROTRO_FARM", this.Path);
        }

        private static string CreateFolder()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "farms-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            // Removes the whole folder with every farm file when the application domain unloads.
            EventHandler cleanUp = (sender, e) => Directory.Delete(folder, true);
            AppDomain.CurrentDomain.DomainUnload += cleanUp;
            return folder;
        }

        /// <summary>
        /// Waits up to ten seconds for the work the model queued on the thread pool.
        /// </summary>
        internal static void WaitFor(Func<bool> condition)
        {
            // 200 tries at 50 ms each make the ten seconds.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }

            // Checking once more turns a timeout into a failed assert instead of a silent return.
            Assert.True(condition());
        }

        public void Dispose()
        {
            // Removes what the test wrote first; if no key existed before, nothing is recreated.
            Registry.CurrentUser.DeleteSubKeyTree(RegPath, false);
            if (this.savedSettings != null)
            {
                using (var key = Registry.CurrentUser.CreateSubKey(RegPath))
                {
                    foreach (object[] value in this.savedSettings)
                    {
                        key.SetValue((string)value[0], value[1], (RegistryValueKind)value[2]);
                    }
                }
            }
        }
    }
}
