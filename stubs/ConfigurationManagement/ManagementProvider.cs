// Stand-in for the SMS provider's client library (ManagementProvider), which can't be had here.
// It runs through the WMI stand-in (System.Management in stubs/Management).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.ConfigurationManagement.ManagementProvider
{
    /// <summary>Named values handed to a connection; FMain passes an empty one.</summary>
    public class SmsNamedValuesDictionary : Dictionary<string, object>
    {
    }

    public class SmsException : Exception
    {
        public SmsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A query result to enumerate (one object per instance), an instance, or one of its values.
    /// </summary>
    public interface IResultObject : IEnumerable
    {
        IResultObject this[string propertyName] { get; }
        string StringValue { get; }
        string[] StringArrayValue { get; }
        List<string> PropertyNames { get; }

        /// <summary>The instance's Props, keyed by PropertyName.</summary>
        Dictionary<string, IResultObject> EmbeddedProperties { get; }

        /// <summary>The instance's PropLists, keyed by PropertyListName.</summary>
        Dictionary<string, IResultObject> EmbeddedPropertyLists { get; }

        /// <summary>The instance's RegMultiStringLists, keyed by ValueName.</summary>
        Dictionary<string, IResultObject> RegMultiStringLists { get; }

        /// <summary>The instance's property names mapped to their text.</summary>
        Dictionary<string, string> PropertyList { get; }
    }
}
