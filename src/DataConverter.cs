/*
 * Turns raw values gathered for health-check reports into readable text. ConvertFrom picks a
 * converter from the health check name, and each converter then switches on the field name and the
 * raw value, so a value is rewritten only when both match a known pair. Check and field names are
 * compared in lower case, but most raw values must match exactly as given. Any unmatched check,
 * field or value comes back unchanged, while date and number fields are parsed and can throw on
 * text that does not parse.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace SCCMHealthCheck
{
    /// <summary>
    /// Holds no state, so one instance can convert values for any number of checks in any order.
    /// </summary>
    class DataConverter
    {
        /// <summary>
        /// Entry point for every conversion; HealthCheckName and Field must not be null because
        /// ToLower is called on them. Example: ("ServerInformation", "DomainRole", "3") goes to
        /// ServerInformation and returns "Member Server".
        /// </summary>
        public string ConvertFrom(string HealthCheckName, string Field, string Value)
        {
            switch (HealthCheckName.ToLower())
            {
                case "serverinformation":
                    return ServerInformation(Field, Value);
                // Several check names share one converter, so a field name such as "status" gets
                // the same mapping whichever of these checks supplies it.
                case "boundaryinformation":
                case "collectioninformation":
                case "queryinformation":
                case "siteinformation":
                case "packagesinformation":
                    return SiteInformation(Field, Value); 
                case "portinformation":
                case "wolinformation":
                case "computerclientagent":
                case "reminders":
                    return WOLInformation(Field, Value);
                case "advertisedprogramclientagent":
                case "advertnotification":
                case "hardwareinventoryagent":
                case "dcminventoryagent":
                case "networkaccessprotectionagent":
                case "softwaremeteringagent":
                    return AdvertisedInformation(Field, Value);
                // An unknown check name is not an error; the raw value is shown as is.
                default:
                    return Value;
            }
        }
        
        /// <summary>
        /// Maps the switch-like and bitmask settings of client agent checks.
        /// </summary>
        private string AdvertisedInformation( string Field, string Value)
        {
                switch (Field.ToLower())
                {
                    // Only the four listed values are translated; 12 is reported as both file
                    // kinds, matching 4 plus 8, and any other value passes through.
                    case "mif collection":
                        switch (Value)
                        {
                            case "0":
                                return "Disabled";
                            case "4":
                                return "Collect NOIDMIF files";
                            case "8":
                                return "Collect IDMIF files";
                            case "12":
                                return "Collect IDMIF and NOIDMIF files";
                            default:
                                return Value;
                        }
                    // Schedule strings go through ScheduleConverter, which returns them as given.
                    case "inventory schedule":
                        return ScheduleConverter(Value);
                    case "effective time in utc":
                    case "force scan": 
                    case "show icon":
                    case "countdown signal":
                    case "audible signal on available":
                    case "new program notification ui":
                    case "flag":
                    case "flags":
                    case "request user policy" :
				    case "virtualappenabled" :
                        // Numeric and letter codes share one mapping; the letters are matched
                        // case-sensitively, so "rap" is returned unchanged.
                        switch (Value)
                        {
                            case "0":
                            case "RAP":
                                return "Disabled";
                            case "1":
                            case "ARP":
                                return "Enabled";
                            default:
                                return Value;
                        }
                    default:
                        return Value;
                }
        }
        
        /// <summary>
        /// Checks routed here read "flag" as 2 or 6, unlike AdvertisedInformation, where a "flag"
        /// field means 0 or 1.
        /// </summary>
        private string WOLInformation(string Field, string Value)
        {
                switch (Field.ToLower())
                {
                    case "flag":
                         switch (Value)
                            {
                                case "2":
                                    return "Disabled";
                                case "6":
                                    return "Enabled";
                                default:
                                    return Value;
                            }
                case "iiswebsitename":
                case "enable bits max bandwidth":
                case "apply to all clients" :
                case "enable download off schedule" :
                            // Plain 0/1 switches; any other text, including an empty value, passes
                            // through.
                            switch (Value)
                            {
                                case "0":
                                    return "Disabled";
                                case "1":
                                    return "Enabled";
                                default:
                                    return Value;
                            }
                case "sendretryinterval" :
                case "reboot logoff notification final window" :
                case "hourreminderinterval":
                            // Integer division truncates before Abs is applied: "150" gives "2"
                            // and "-90" gives "1". Text that is not a whole number makes
                            // Convert.ToInt32 throw, so these fields must hold digits.
                            return System.Convert.ToString(System.Math.Abs(System.Convert.ToInt32(Value)/60));
                case "reminderinterval":
                case "dayreminderinterval" :
                            // Same truncating conversion with 3600: "7200" gives "2", "5400" gives
                            // "1", and anything below 3600 gives "0".
                            return System.Convert.ToString(System.Math.Abs(System.Convert.ToInt32(Value)/3600));
                default:
                    return Value;
                }
        }
        
        
        /// <summary>
        /// Maps the coded fields of site, boundary, collection, query and package checks.
        /// </summary>
        private string SiteInformation( string Field, string Value)
        {
                switch (Field.ToLower())
                {
                    case "type":
                    switch (Value)
                        {
                            case "2" :
                                return "Primary Site";
                            case "1" :
                                return "Secondary Site";
                            default :
                			    return Value;
                            }
                	// Keeps the build number and appends a label, so "6221" becomes "6221 - SP1";
                	// unknown builds show just the number.
                	case "buildnumber":            
                		switch (Value)  
                		{
                			case "5931" :
                				return Value + " - RTM";
                			case "6221" :
                				return Value + " - SP1";
                			case "6487" :
                				return Value + " - SP2";
        			        default :
                			    return Value;
                		}
                	case "status":
                		switch (Value)  
                		{
                			case "1" :
                				return "Active";
                			case "2" :
                				return "Pending";
                			case "3" :
                				return "Failed";
                			case "4" :
                				return "Deleted";
                			case "5" :
                				return "Upgrade";
        			        default :
                			    return Value;
                		}
                    case "boundarytype":
                    switch (Value)
                        {
                            case "0" :
                                return "IPv4";
                            case "1" :
                                return "Active Directory Site";
                            case "2" :
                                return "IPv6 Prefix";
                            case "3" :
                                return "IPv4 Range";
                            default :
                			    return Value;
                            }
                    case "currentstatus":
                    switch (Value)
                        {
                            case "0" :
                                return "None";
                            case "1" :
                                return "Ready";
                            case "2" :
                                return "Refreshing";
                            case "3" :
                                return "Saving";
                            case "4" :
                                 return "Evaluating";
                            case "5" :
                                 return "Awaiting Refresh";
                            case "6" :
                                 return "Deleting";
                            case "7" :
                                 return "Appending Member";
                            case "8" :
                                 return "Querying";
                            default :
                			    return Value;
                            }
                    case "refreshtype":
                        switch (Value)
                        {
                            case "1" :
                                return "Manual";
                            case "2" :
                                return "Periodic";
                            default :
                			    return Value;
                            }
                    case "lastchangetime":
                    case "lastmemberchangetime":
                    case "lastrefreshtime":
                        // The value must be a WMI DMTF datetime string for
                        // ManagementDateTimeConverter to parse; only the date part is kept,
                        // formatted in the current culture's long date pattern.
                        return ManagementDateTimeConverter.ToDateTime(Value).ToLongDateString();
				    case "targetclassname":
					    // The class name is lowered first, so "SMS_R_System" and "sms_r_system"
					    // both give "Systems".
					    switch (Value.ToLower())
						    {
						    case "sms_r_system" :
							    return "Systems";
						    case "sms_r_user" :
                			    return "Users";
						    case "sms_r_usergroup" :
							    return "user Group";
						    case "sms_statusmessage" :
							    return "Status Messages";
						    default :
							    return Value;
						    }
				    // Lowering has no effect on digits; the exact decimal text must match, so
				    // "031" is returned unchanged.
				    case "isr2capablertm":
					    switch (Value.ToLower())
						    {
						    case "31" :
							    return "R2";
						    case "63" :
							    return "R3";
						    default :
							    return Value;
						    }
				    // Each listed number maps to a fixed description; any other number passes
				    // through unchanged.
				    case "iissslstate":
					    switch (Value.ToLower())
						    {
						    case "0" :
							    return "Mixed Mode";
						    case "31" :
							    return "native mode, no CRL checking, no HTTP fallback (for roaming)";
						    case "63" :
							    return "native mode, CRL checking";
						    case "95" :
							    return "native mode, HTTP fallback";
						    case "127" :
							    return "native mode, CRL checking, HTTP fallback";
						    default :
							    return Value;
						    }
                    default:
                        return Value;
                }
        }
        
        
        /// <summary>
        /// Maps operating system and computer fields of the server check.
        /// </summary>
        private string ServerInformation( string Field, string Value)
        {
                switch (Field.ToLower())
                {
                    case "installdate":
                        return ManagementDateTimeConverter.ToDateTime(Value).ToLongDateString();
                    case "oslanguage":
                        // Only language code 1033 is named; every other code is shown as the
                        // number.
                        switch (Value)
                        {
                            case "1033" :
                                return "English";
                            default :
                			    return Value;
                        }
                    case "totalphysicalmemory":
                        return ConvertMemory(Value);
                    case "domainrole":
                        switch (Value)
                        {
                            case "0" :
                                return "Standalone Workstation";
                            case "1" :
                                return "Member Workstation";
                            case "2" :
                                return "Standalone Server";
                            case "3" :
                                return "Member Server";
                            // Both 4 and 5 are reported as "Domain Controller", so the two roles
                            // are not told apart in the output.
                            case "4":
                            case "5":
                                return "Domain Controller";
                            default :
                                return Value;
                        }
                    default :
                        return Value;
                }
        }
        
        /// <summary>
        /// Scales a byte count to the largest unit that leaves a nonzero whole number. Example:
        /// "8589934592" gives TheRest 8388608; the loop runs three times (DVal 8388608, 8192, 8)
        /// and returns "8 GB".
        /// </summary>
        private string ConvertMemory( string memory)
        {
            // Blank or whitespace input returns an empty string before any parsing, so missing
            // memory data does not throw.
            if (memory.Trim() == "") return "";
               
            int pos = 0;
            string stringBit = string.Empty;
            // Convert.ToInt64 throws on text that is not a whole number.
            long DVal = System.Convert.ToInt64(memory);
            long TheRest = DVal/1024;
            // TheRest stays one division ahead of DVal, so the loop stops when one more division
            // would reach zero; each pass truncates, so 1536 bytes gives "1 KB".
            while (System.Math.Abs(TheRest) > 0)
            {
                DVal = (DVal/1024);
                TheRest = TheRest/1024;

                pos++;
            }

            //B - bytes, K - KBytes, M - megabytes, G - gigabytes, and T - terabytes
            switch (pos)
            {
                case 0 :
                    stringBit = "bytes";
                    break;
                case 1:
                    stringBit = "KB";
                    break;
                case 2:
                    stringBit = "MB";
                    break;
                case 3:
                    stringBit = "GB";
                    break;
                case 4:
                    stringBit = "TB";
                    break;
            }

            // A pos above 4 leaves stringBit empty, so the result is the number followed by a
            // single space.
            return System.Convert.ToString(DVal) + " " + stringBit;
        }
        
        
        /// <summary>
        /// Public pass-through; inventory schedule values reach the report exactly as read.
        /// </summary>
        public string ScheduleConverter(string Value)
        {
            return Value;
        }
        
        /// <summary>
        /// Maps ASCII codes for '0' to '9' to 0 to 9 and 'A' to 'F' to 10 to 15, so 66 ('B') gives
        /// 11; lowercase letters and any other code give 0.
        /// </summary>
        private int CharToHex( int Value)
        {
                if (Value >= 48 && Value <= 57)
                    return Value - 48;
                if (Value >= 65 && Value <= 70)
                    return Value - 55;
                else
                    return 0;
        }
    }
}
