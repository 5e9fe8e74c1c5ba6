// Stand-in for WMI (System.Management), which Mono does not implement: its every call throws
// NotImplementedException. A scope \\server\namespace names a stand-in server, whose data is
// read from a file (see StandInServer), and queries run over that namespace's instances.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ManagementScope
    {
        readonly string serverName;
        readonly ConnectionOptions options;

        public ManagementScope(string path, ConnectionOptions options)
        {
            Match match = Regex.Match(path, @"^\\\\([^\\]+)\\(.+)$");
            serverName = match.Groups[1].Value;
            NamespacePath = match.Groups[2].Value;
            this.options = options;
        }

        internal string NamespacePath { get; private set; }
        internal StandInServer Server { get; private set; }

        public bool IsConnected
        {
            get { return Server != null; }
        }

        /// <summary>
        /// Fails as for an unreachable host when the server has no data, and refuses other
        /// credentials than the ones its data names.
        /// </summary>
        public void Connect()
        {
            StandInServer server = StandInServer.Find(serverName);
            if (server == null)
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            if (server.Login != null
                && (!string.Equals(server.Login, options.Username, StringComparison.OrdinalIgnoreCase) || server.Password != options.Password))
                throw new UnauthorizedAccessException("Access is denied. (Exception from HRESULT: 0x80070005 (E_ACCESSDENIED))");
            Server = server;
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher
    {
        readonly ManagementScope scope;
        readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public List<ManagementObject> Get()
        {
            if (!scope.IsConnected)
                scope.Connect();
            return scope.Server.Query(scope.NamespacePath, query.QueryString);
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        /// <summary>A string, a string array, or an array of embedded objects.</summary>
        public object Value { get; private set; }
    }

    public class ManagementObject
    {
        internal ManagementObject(string className, List<PropertyData> properties)
        {
            ClassName = className;
            Properties = properties;
        }

        internal string ClassName { get; private set; }

        public List<PropertyData> Properties { get; private set; }

        /// <summary>The value of a property, found without regard to case.</summary>
        public object this[string propertyName]
        {
            get
            {
                PropertyData property = Properties.Find(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
                if (property == null)
                    throw new KeyNotFoundException("Not found: " + ClassName + "." + propertyName);
                return property.Value;
            }
        }
    }

    public static class ManagementDateTimeConverter
    {
        /// <summary>Reads a DMTF datetime such as 20240105123000.000000+060 (offset in minutes) as local time.</summary>
        public static DateTime ToDateTime(string dmtfDate)
        {
            DateTime time = DateTime.ParseExact(dmtfDate.Substring(0, 21), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture);
            int offset = int.Parse(dmtfDate.Substring(21), CultureInfo.InvariantCulture);
            return new DateTimeOffset(time, TimeSpan.FromMinutes(offset)).LocalDateTime;
        }
    }
}
