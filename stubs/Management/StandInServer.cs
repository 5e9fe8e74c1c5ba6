// Part of the WMI stand-in: the data of one stand-in server, read from <name>.xml in the folder
// that the environment variable STANDIN_SERVERS names, by default the servers folder beside this
// assembly. A file without data for a server means the server can't be reached.
//
// <server login="DOMAIN\user" password="...">          login and password are optional
//   <namespace path="root\cimv2">
//     <instance class="Win32_OperatingSystem">
//       <property name="Caption">text</property>
//       <property name="CSDVersion"/>                    no value (null)
//       <property name="Names"><value>a</value><value>b</value></property>
//       <property name="Props"><object class="SMS_EmbeddedProperty">properties</object></property>
//     </instance>
//   </namespace>
// </server>
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    internal class StandInServer
    {
        static readonly Regex Select = new Regex(
            @"^\s*select\s+(?<properties>.+?)\s+from\s+(?<class>\w+)(\s+where\s+(?<where>.+?))?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex Condition = new Regex(
            @"^\s*(?<property>\w+)\s*=\s*('(?<value>[^']*)'|(?<value>[-+.\w]+))\s*$");

        readonly XElement data;

        StandInServer(XElement data)
        {
            this.data = data;
        }

        public string Login
        {
            get { return (string)data.Attribute("login"); }
        }

        public string Password
        {
            get { return (string)data.Attribute("password"); }
        }

        /// <summary>The server of that name, or null when no file holds its data.</summary>
        public static StandInServer Find(string name)
        {
            string folder = Environment.GetEnvironmentVariable("STANDIN_SERVERS");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Path.GetDirectoryName(new Uri(typeof(StandInServer).Assembly.CodeBase).LocalPath), "servers");
            string file = Path.Combine(folder, name.ToLowerInvariant() + ".xml");
            return File.Exists(file) ? new StandInServer(XElement.Load(file)) : null;
        }

        /// <summary>
        /// Runs "select * | p1, p2 from Class [where p = 'value' | number [and ...]]" over the
        /// namespace's instances; names and string values are compared without regard to case.
        /// </summary>
        public List<ManagementObject> Query(string namespacePath, string wql)
        {
            Match query = Select.Match(wql);
            if (!query.Success)
                throw new ArgumentException("Invalid query: " + wql);
            string[] selected = query.Groups["properties"].Value.Split(',').Select(p => p.Trim()).ToArray();
            List<Match> conditions = new List<Match>();
            if (query.Groups["where"].Success)
                foreach (string condition in Regex.Split(query.Groups["where"].Value, @"\s+and\s+", RegexOptions.IgnoreCase))
                {
                    Match match = Condition.Match(condition);
                    if (!match.Success)
                        throw new ArgumentException("Invalid query: " + wql);
                    conditions.Add(match);
                }

            List<ManagementObject> results = new List<ManagementObject>();
            foreach (XElement ns in data.Elements("namespace").Where(n => Same((string)n.Attribute("path"), namespacePath)))
                foreach (XElement instance in ns.Elements("instance").Where(i => Same((string)i.Attribute("class"), query.Groups["class"].Value)))
                {
                    ManagementObject found = Read(instance);
                    if (conditions.All(c => found.Properties.Any(p => Same(p.Name, c.Groups["property"].Value) && Same(p.Value as string, c.Groups["value"].Value))))
                    {
                        if (selected[0] != "*")
                            found.Properties.RemoveAll(p => !selected.Any(s => Same(s, p.Name)));
                        results.Add(found);
                    }
                }
            return results;
        }

        static ManagementObject Read(XElement instance)
        {
            List<PropertyData> properties = new List<PropertyData>();
            foreach (XElement property in instance.Elements("property"))
            {
                object value;
                if (property.Elements("object").Any())
                    value = property.Elements("object").Select(Read).ToArray();
                else if (property.Elements("value").Any())
                    value = property.Elements("value").Select(v => v.Value).ToArray();
                else
                    value = property.IsEmpty ? null : property.Value;
                properties.Add(new PropertyData((string)property.Attribute("name"), value));
            }
            return new ManagementObject((string)instance.Attribute("class"), properties);
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
