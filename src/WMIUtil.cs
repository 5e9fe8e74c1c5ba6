/*
 * Opens and caches WMI connections to a server's cimv2 and SMS namespaces and builds queries
 * against them. CreateScope must run for a namespace before WMIQuery uses it, because WMIQuery
 * only reads the cached scopes. Each scope is built once, with the first server and credentials
 * given, and later calls reuse it.
 */
using System;

using System.Management;

namespace SCCMHealthCheck
{
    class WMIUtil
    {
        /// <summary>
        /// {0} is replaced by the server name to form a UNC-style WMI path.
        /// </summary>
        const string gRootConnectionPath = "\\\\{0}\\root\\cimv2";
        const string gSMSConnectionPath = "\\\\{0}\\root\\sms";
        
        ManagementScope _rootscope = null;
        ManagementScope _smsscope = null;

        public ManagementScope RootScope
        {
            get { return _rootscope; }
            
        }
        public ManagementScope SMSScope
        {
            get { return _smsscope;}
            
        }


       /// <summary>
       /// A namespace other than "root" or "sms" matches neither case and creates nothing;
       /// credentials only matter when a scope is first built.
       /// </summary>
       public void CreateScope(string NameSpace, string ServerName, string UserName, string Password)
        {

            ConnectionOptions conn = new ConnectionOptions();
            conn.Username = UserName;
            conn.Password = Password;

            switch (NameSpace.ToLower())
            {
                case "root" :
            if (_rootscope == null)
                _rootscope = new ManagementScope(String.Format(gRootConnectionPath, ServerName),conn);
            // Reconnects a cached scope that is not connected.
            if (!_rootscope.IsConnected)
                _rootscope.Connect();
                break;
                case "sms":
            if (_smsscope == null)
                _smsscope = new ManagementScope(String.Format(gSMSConnectionPath, ServerName), conn);
            if (!_smsscope.IsConnected)
                _smsscope.Connect();
                    break;
            }
        }
        
       /// <summary>
       /// Any namespace except "sms" uses the cimv2 scope; the searcher runs nothing until its Get
       /// method is called.
       /// </summary>
       public ManagementObjectSearcher WMIQuery(string NameSpace, string _SQL)
       {
           ManagementObjectSearcher query = null;
           ObjectQuery objectQuery = new ObjectQuery(_SQL);
           switch (NameSpace.ToLower())
           {
               case "sms" :
            query = new ManagementObjectSearcher(_smsscope, objectQuery);
               break;
               default :
                   query = new ManagementObjectSearcher(_rootscope, objectQuery);
                   break;
           }
            return query;
    }
    }
}
