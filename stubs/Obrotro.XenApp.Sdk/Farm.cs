// Stand-in for the farm: a plain XML file of servers (with their loads) and sessions, read afresh
// by every command. Its path is the environment variable OBROTRO_FARM, else farm.xml beside this
// assembly. Attribute names are the property names of XAServer, XAServerLoad and XASession.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obrotro.XenApp.Commands;

namespace Obrotro.XenApp.Sdk
{
    internal sealed class Farm
    {
        /// <summary>
        /// Held for the whole of each command, so a command never sees another one's half-written
        /// file.
        /// </summary>
        internal static readonly object SyncRoot = new object();

        private readonly string path;
        private readonly XDocument document;

        private Farm(string path)
        {
            this.path = path;
            this.document = XDocument.Load(path);
        }

        internal static Farm Load()
        {
            string path = Environment.GetEnvironmentVariable("OBROTRO_FARM");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(Farm).Assembly.Location), "farm.xml");
            }

            return new Farm(path);
        }

        internal XElement[] Servers
        {
            get { return this.document.Root.Elements("Server").ToArray(); }
        }

        internal XElement[] Sessions
        {
            get { return this.document.Root.Elements("Session").ToArray(); }
        }

        /// <summary>
        /// The server element of that name (case-insensitive), or null.
        /// </summary>
        internal XElement FindServer(string name)
        {
            return this.Servers.FirstOrDefault(e => string.Equals((string)e.Attribute("ServerName"), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The farm's record of a session: same id on the same server, or null.
        /// </summary>
        internal XElement FindSession(XASession session)
        {
            return this.Sessions.FirstOrDefault(e =>
            {
                XASession record = Read<XASession>(e, "SessionId", "ServerName");
                return record.SessionId == session.SessionId &&
                    string.Equals(record.ServerName, session.ServerName, StringComparison.OrdinalIgnoreCase);
            });
        }

        internal void Save()
        {
            this.document.Save(this.path);
        }

        /// <summary>
        /// Builds a T from the element's attributes, only those named when names are given.
        /// Attributes that T has no property for are skipped.
        /// </summary>
        internal static T Read<T>(XElement element, params string[] names) where T : new()
        {
            T result = new T();
            foreach (XAttribute attribute in element.Attributes())
            {
                var property = typeof(T).GetProperty(attribute.Name.LocalName);
                if (property != null && (names.Length == 0 || names.Contains(property.Name)))
                {
                    property.SetValue(result, Convert(attribute.Value, property.PropertyType), null);
                }
            }

            return result;
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string[]))
            {
                return value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            }

            if (type == typeof(Version))
            {
                return new Version(value);
            }

            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }
    }
}
