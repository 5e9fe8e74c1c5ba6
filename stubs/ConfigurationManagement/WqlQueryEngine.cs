// Stand-in for the SMS provider's client library (ManagementProvider.WqlQueryEngine), which
// can't be had here. A connection reaches \\server\root\sms through the WMI stand-in and runs
// queries in the site's namespace, which SMS_ProviderLocation names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;

namespace Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine
{
    public class WqlConnectionManager
    {
        public WqlConnectionManager(SmsNamedValuesDictionary namedValues)
        {
        }

        public WqlQueryProcessor QueryProcessor { get; private set; }

        /// <summary>Connects with the logged user's credentials.</summary>
        public void Connect(string server)
        {
            Connect(server, null, null);
        }

        /// <summary>
        /// Fails with SmsException when the provider can't be reached; refused credentials stay
        /// UnauthorizedAccessException.
        /// </summary>
        public void Connect(string server, string userName, string password)
        {
            ConnectionOptions options = new ConnectionOptions { Username = userName, Password = password };
            try
            {
                ManagementScope provider = new ManagementScope(@"\\" + server + @"\root\sms", options);
                ManagementObject location = new ManagementObjectSearcher(provider, new ObjectQuery("select NamespacePath from SMS_ProviderLocation")).Get().FirstOrDefault();
                if (location == null)
                    throw new SmsException("No SMS provider on " + server, null);
                ManagementScope site = new ManagementScope((string)location["NamespacePath"], options);
                site.Connect();
                QueryProcessor = new WqlQueryProcessor(site);
            }
            catch (COMException ex)
            {
                throw new SmsException("Cannot connect to " + server + ": " + ex.Message, ex);
            }
        }
    }

    public class WqlQueryProcessor
    {
        readonly ManagementScope site;

        internal WqlQueryProcessor(ManagementScope site)
        {
            this.site = site;
        }

        /// <summary>Runs the query in the site's namespace; the result enumerates one object per instance.</summary>
        public IResultObject ExecuteQuery(string query)
        {
            return new WqlResultObject(new ManagementObjectSearcher(site, new ObjectQuery(query)).Get());
        }
    }

    /// <summary>Wraps a query's instances, one instance (or embedded object), or a property value.</summary>
    public class WqlResultObject : IResultObject
    {
        readonly object value;

        internal WqlResultObject(object value)
        {
            this.value = value;
        }

        ManagementObject Instance
        {
            get { return (ManagementObject)value; }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (ManagementObject instance in (IEnumerable<ManagementObject>)value)
                yield return new WqlResultObject(instance);
        }

        public IResultObject this[string propertyName]
        {
            get { return new WqlResultObject(Instance[propertyName]); }
        }

        public string StringValue
        {
            get { return Convert.ToString(value); }
        }

        public string[] StringArrayValue
        {
            get { return (string[])value; }
        }

        public List<string> PropertyNames
        {
            get { return Instance.Properties.Select(p => p.Name).ToList(); }
        }

        public Dictionary<string, IResultObject> EmbeddedProperties
        {
            get { return Embedded("Props", "PropertyName"); }
        }

        public Dictionary<string, IResultObject> EmbeddedPropertyLists
        {
            get { return Embedded("PropLists", "PropertyListName"); }
        }

        public Dictionary<string, IResultObject> RegMultiStringLists
        {
            get { return Embedded("RegMultiStringLists", "ValueName"); }
        }

        public Dictionary<string, string> PropertyList
        {
            get
            {
                return Instance.Properties.ToDictionary(p => p.Name,
                    p => p.Value is string[] ? string.Join(", ", (string[])p.Value) : Convert.ToString(p.Value));
            }
        }

        /// <summary>The embedded objects of the instance's property, keyed by their key property.</summary>
        Dictionary<string, IResultObject> Embedded(string propertyName, string keyName)
        {
            Dictionary<string, IResultObject> embedded = new Dictionary<string, IResultObject>();
            PropertyData property = Instance.Properties.Find(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
            if (property != null)
                foreach (ManagementObject item in (ManagementObject[])property.Value)
                    embedded[(string)item[keyName]] = new WqlResultObject(item);
            return embedded;
        }
    }
}
