/*
 * Drives a configuration health check from a desktop form: it connects to a site server, runs the
 * queries that XML definition files describe, and shows each result as a read-only grid on its own
 * tab. The Health Check click fills the connection fields (`gConnection`, `_wmiutil`,
 * `_sitecode`). `HealthCheck` then reads HealthCheck.xml from the chosen folder and calls
 * `CreateXMLTab` for each active item. `CreateXMLTab` builds a top-level tab with nested sub-tabs
 * and hands each sub-tab to `CreateList` or `CreateGrid`. Those run site or WMI queries and pass
 * every raw value through `PopulateValue`, which maps, reformats or decodes it. Settings are
 * loaded from the current user's registry key on load and written back on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Microsoft.ConfigurationManagement.ManagementProvider;
using System.Management;
using System.Security.Permissions;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace SCCMHealthCheck
{
    public partial class FMain : RibbonForm
    {
        /// <summary>
        /// Named-value dictionary handed to each new `WqlConnectionManager` that the Health Check
        /// click creates.
        /// </summary>
        SmsNamedValuesDictionary gNamedValues = new SmsNamedValuesDictionary();
        /// <summary>
        /// Site-provider connection. It is null until a Health Check click connects, and every site
        /// query and the native/mixed-mode tab check run through it.
        /// </summary>
        WqlConnectionManager gConnection;
        /// <summary>
        /// WMI helper. The Health Check click replaces it with a fresh instance and opens the "sms"
        /// scope; the root query methods reopen a "root" scope on it with the stored server and
        /// credentials.
        /// </summary>
        WMIUtil _wmiutil = new WMIUtil();
        DataConverter _dataconverter = new DataConverter();

        /// <summary>
        /// Process exit code written in `FMain_FormClosing`. The Exit button sets it to 0, so
        /// closing the window any other way leaves the exit code at 1.
        /// </summary>
        int _Close = 1;
        /// <summary>
        /// Server, credentials and site code captured by the last Health Check click and reused by
        /// every query method. The code never reads them back from the editors after that click.
        /// </summary>
        string _server = string.Empty;
        string _username = string.Empty;
        string _password = string.Empty;
        string _sitecode = string.Empty;

        /// <summary>
        /// Server name from the last SMS_SystemResourceList row whose role is the SQL Server role.
        /// Empty until a Health Check click finds one.
        /// </summary>
        string _sqlserver = string.Empty;

        /// <summary>
        /// Subkey under HKEY_CURRENT_USER where the form loads its settings and saves them on
        /// close.
        /// </summary>
        private const string _SCCMHealthCheckRegistryKey = "Software\\galteRix\\SCCMHealthCheck";
        /// <summary>
        /// Folder that holds HealthCheck.xml and the per-check XML files. It mirrors `edtXMLPath`
        /// and is set on load and by the folder dialog.
        /// </summary>
        private string gXMLPath = string.Empty;

        /// <summary>
        /// Format Folder.
        /// </summary>
        private string FormatFolder(string _Folder)
        {
            // Adds a trailing backslash only when one is missing, so "C:\Checks" and "C:\Checks\"
            // both give "C:\Checks\". An empty string makes `Substring` receive -1 and throw.
            // Inside `HealthCheck` that exception is caught and shown as "Unable to Perform Health
            // Check".
            if (_Folder.Substring(_Folder.Length - 1) == @"\")
                return _Folder;
            return _Folder + @"\";
        }

        public FMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exit button clicked
        /// </summary>
        private void btnExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Marks a deliberate exit before closing, so `FMain_FormClosing` sets exit code 0
            // instead of the default 1.
            _Close = 0;            
            this.Close();
        }

        /// <summary>
        /// Show an error message;
        /// </summary>
        private void ShowErrorMessage(string Message, Exception ex)
        {
            // Appends the exception's message to the caller's text, e.g. "Unable to Perform Health
            // Check. Error: <message>".
            MessageBox.Show(Message + " Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowErrorMessage(string Message)
        {
            MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Form load (read the saved settings from the registry)
        /// </summary>
        private void FMain_Load(object sender, EventArgs e)
        {
            // Settings live under HKEY_CURRENT_USER and are opened read-only. If the key is
            // missing, as on a first run, every editor and the window keep their designer
            // defaults.
            Microsoft.Win32.RegistryKey Baserk = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey keyOpt = Baserk.OpenSubKey(_SCCMHealthCheckRegistryKey, false);
            if (keyOpt != null)
            {
                edtServer.EditValue = keyOpt.GetValue("server", string.Empty);
                edtLogin.EditValue = keyOpt.GetValue("login", string.Empty);

                // The `(int)` casts here and below need the values stored as DWORDs, which
                // `FMain_FormClosing` does by passing ints to `SetValue`. A value of any other
                // registry type would make the cast throw.
                object _logged = keyOpt.GetValue("loggeduser", 0);
                if ((int) _logged == 0)
                    chkLoggeduser.Checked = false;
                else
                    chkLoggeduser.Checked = true;

                // The saved path seeds three places at once: the editor, the folder dialog's start
                // folder and `gXMLPath`, which `HealthCheck` reads.
                edtXMLPath.EditValue = keyOpt.GetValue("XMLPath", string.Empty);
                folderBrowserDialog1.SelectedPath = edtXMLPath.EditValue.ToString();
                gXMLPath = edtXMLPath.EditValue.ToString();

                edtWordTemplate.EditValue = keyOpt.GetValue("Wordtemplate", string.Empty);

                // A saved maximized state wins, and the stored size and position are then ignored.
                int _IsMax = (int)keyOpt.GetValue("IsMax", 0);
                if (_IsMax != 0)
                    this.WindowState = FormWindowState.Maximized;
                else
                {
                    // Each stored value of 0, which is also the default when the value is absent,
                    // leaves the designer's size or position in place. A window saved exactly at
                    // Top = 0 or Left = 0 is therefore not moved there.
                    int _width = (int)keyOpt.GetValue("width", 0);
                    int _height = (int)keyOpt.GetValue("height", 0);
                    int _top = (int)keyOpt.GetValue("top", 0);
                    int _left = (int)keyOpt.GetValue("left", 0);

                    if (_width != 0) this.Width = _width;
                    if (_height != 0) this.Height = _height;
                    if (_top != 0) this.Top = _top;
                    if (_left != 0) this.Left = _left;
                }
            }
        }

        /// <summary>
        /// Clears the tabControl (but not deletes it)
        /// </summary>
        private void TabControlUpdate(bool show)
        {
            // Called in pairs: `false` opens a batch update and strips the result tabs, and `true`
            // closes the batch. `HealthCheck` puts the `true` call in a `finally` block and
            // `btnNew_ItemClick` makes both calls back to back, so `BeginUpdate` is never left
            // open.
            if (show)
            {
                tabMain.EndUpdate();
                return;
            }

            // Layout updates are suspended until the matching `TabControlUpdate(true)` call, so
            // the tabs created in between are drawn once.
            tabMain.BeginUpdate();
            // Removes pages from the end until one page is left. Page 0 is the designer's Options
            // tab, so it always survives while every result tab goes.
            while (tabMain.TabPages.Count > 1)
            {
                tabMain.SelectedTabPageIndex = tabMain.TabPages.Count - 1;
                tabMain.TabPages.Remove(tabMain.SelectedTabPage);
            }
            // Puts the Options page back in front once the result tabs are gone.
            tabMain.TabPages[0].Select();            
        }

        /// <summary>
        /// Remove Duplicate spaces on the string
        /// </summary>
        private string RemoveDuplicateSpace(string _string)
        {            
            // Each Replace pass turns every pair of spaces into one, so the two passes reduce a
            // run of up to four spaces to one. Newlines become spaces between the passes, so
            // spaces next to a line break are merged by the second pass. "&lt;" is turned back
            // into "<".
            string _temp = _string.Replace("  ", " ");
            _temp = _temp.Replace("&lt;", "<");
            _temp = _temp.Replace(Environment.NewLine, " ");
            return _temp.Replace("  ", " ").Trim();
        }

        /// <summary>
        /// Get the Connection string and launch the queries
        /// </summary>
        private void btnHealthCheck_ItemClick(object sender, ItemClickEventArgs e)
        {
            // `Convert.ToString` turns a null `EditValue` into "", which the blank-server test
            // below then catches.
            _server = Convert.ToString(edtServer.EditValue);
            _username = Convert.ToString(edtLogin.EditValue);
            _password = Convert.ToString(edtPassword.EditValue);

            // A blank server or "." means this machine, e.g. "." becomes "localhost". The editor
            // is updated too, so the saved setting shows the real name.
            if (_server == "" || _server == ".")
            {
                _server = "localhost";
                edtServer.EditValue = _server;
            }

            // Only "localhost" connects with the current Windows identity. Any other name needs
            // both a login and a password before a connection is tried.
            if (_server != "localhost")
            {
                if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password))
                {
                    ShowErrorMessage("Connecting to a remote server is necessary type username and password");
                    return;
                }
            }

            try
            {
                // A fresh connection manager is made on every click. The later tab methods use
                // whichever connection the last successful click left.
                gConnection = new WqlConnectionManager(gNamedValues);

                if (_server == "localhost")
                    gConnection.Connect(_server);
                else
                    gConnection.Connect(_server, _username, _password);
                                                              
                // The WMI scope is opened on the "sms" namespace with the same credentials, so the
                // site code can be read from SMS_ProviderLocation.
                _wmiutil = new WMIUtil();
                _wmiutil.CreateScope("sms", _server, _username, _password);
                // When several rows come back, the loop keeps the last site code.
                ManagementObjectSearcher searcher = _wmiutil.WMIQuery("sms", "select SiteCode from SMS_ProviderLocation");                
                
                //get the SiteCode
                foreach (ManagementObject queryObj in searcher.Get())
                    _sitecode = queryObj["SiteCode"].ToString();

                //Get SQL Server address
                IResultObject _result = gConnection.QueryProcessor.ExecuteQuery("select ServerName from SMS_SystemResourceList where RoleName = 'SMS SQL Server'");
                // Likewise keeps the server name from the last matching row.
                foreach (IResultObject _record in _result)
                    _sqlserver = _record["ServerName"].StringValue;
                                
                // Reached only after both lookups succeed. Any exception stops here and is
                // reported by the matching catch below.
                this.HealthCheck();                        
            }
            catch (SmsException ex)
            {
                // Site-provider errors and access errors get their own messages. Anything else is
                // shown with only its raw message.
                ShowErrorMessage("Failed to Connect. Error: " + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                ShowErrorMessage("Failed to authenticate. Error:" + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Start the health check
        /// </summary>
        private void HealthCheck()
        {
            // Clears earlier result tabs first, so each run starts from the Options tab alone.
            TabControlUpdate(false);

            try
            {
                // A missing HealthCheck.xml shows an error and returns. The `finally` below still
                // closes the batch update.
                if (!File.Exists(FormatFolder(gXMLPath) + "HealthCheck.xml"))
                {
                    ShowErrorMessage("File '" + FormatFolder(gXMLPath) + @"HealthCheck.xml' does not exist");
                    return;
                }

                DataSet dataXML = new DataSet();
                // `ReadXml` infers one table per repeated element. HealthCheck.xml is expected to
                // have "item" elements with "active" and "xml" children or attributes.
                dataXML.ReadXml(FormatFolder(gXMLPath) + "HealthCheck.xml");

                // Only items whose active value is the exact string "1" are loaded. The "xml"
                // value is a file name relative to `gXMLPath`. Items load in file order, so their
                // tabs appear in that order.
                foreach (DataRow row in dataXML.Tables["item"].Rows )
                {
                    if (row["active"].ToString() == "1")
                        CreateXMLTab(row["xml"].ToString());
                }

            }
            catch (Exception ex)
            {
                ShowErrorMessage("Unable to Perform Health Check.", ex);
            }
            finally
            {
                // Runs on success, early return and error alike, so the `BeginUpdate` from
                // `TabControlUpdate(false)` is always matched.
                TabControlUpdate(true);
            }
        
        }

        private XtraTabPage CreateDevExpressTab(XtraTabControl _tabControl, string _name, string _desc, DockStyle _Fill)
        {
            // The page is appended to whichever control is passed in: the form's `tabMain` for a
            // health-check file, or the nested control for its sub-tabs.
            XtraTabPage _tab = _tabControl.TabPages.Add();
            _tab.Name = _name;
            _tab.Text = _desc;
            _tab.Dock = _Fill;
            return _tab;
        }

        /// <summary>
        /// Adds a read-only grid bound to `_table` that fills `_control`. `_type` picks the layout:
        /// "list" gives a header-less two-column view, "grid" gives a captioned, fitted
        /// multi-column view, and any other value leaves just the bound grid.
        /// </summary>
        private void CreateDevExpressGrid(string _type, DataTable _table, XtraTabPage _control, DataRow[] _rowFields)
        {
            GridControl grid = new GridControl();
            GridView view = new GridView(grid);
            // Editing, grouping and the group panel are turned off, so the grid only displays
            // results.
            view.OptionsBehavior.Editable = false;
            view.OptionsCustomization.AllowGroup = false;
            view.OptionsView.ShowGroupPanel = false;
            grid.MainView = view;
            grid.Dock = DockStyle.Fill;
            _control.Controls.Add(grid);
            grid.DataSource = _table;


            // The type is compared in lower case, so "Grid" and "GRID" behave like "grid".
            switch (_type.ToLower())
            {
                case "list":
                    // List tables hold only name/value pairs, so headers are hidden and each row
                    // reads as "description  value".
                    view.OptionsView.ShowColumnHeaders = false;
                    grid.RefreshDataSource();
                    grid.ForceInitialize();
                    view.PopulateColumns(grid.DataSource);
                    view.RefreshData();
                    break;
                // Columns are first built from the table and fitted. When field rows are given
                // they are then replaced by one column per field, in field order.
                case "grid":
                    grid.RefreshDataSource();
                    grid.ForceInitialize();
                    view.PopulateColumns(grid.DataSource);
                    view.RefreshData();
                    view.BestFitColumns();

                    // Each field row supplies the bound column name, the header caption and a
                    // "bestfit" flag. The flag is kept in `Tag` as 1 or 0 for the sizing loop
                    // below.
                    if (_rowFields != null)
                    {
                        view.Columns.Clear();
                        foreach (DataRow row in _rowFields)
                        {
                            GridColumn Col = view.Columns.Add();
                            Col.FieldName = row["name"].ToString();
                            Col.Caption   = row["description"].ToString();
                            Col.OptionsColumn.AllowEdit = false;
                            Col.Visible = true;                        
                            // Only the exact lower-case text "true" sets the flag. "True" or "1"
                            // leave the column at the normal best fit.
                            if (row["bestfit"].ToString() == "true")
                                Col.Tag = 1;
                            else
                                Col.Tag = 0;
                        }
                    }

                    // First sizes every column to its content.
                    view.BestFitColumns();

                    // Columns flagged with Tag 1 are shrunk by a pixel and fitted again. Columns
                    // whose Tag is null, as when no field rows were given, throw on `ToString()`,
                    // and the empty catch skips them.
                    for (int _i = 0; _i < view.Columns.Count; _i++)
                    {
                        try
                        {
                            if (view.Columns[_i].Tag.ToString() == "1")
                            {
                                view.Columns[_i].Width -= 1;
                                view.Columns[_i].BestFit();
                            }
                        }
                        catch { }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Add the rows of a WMI root query to the list table
        /// </summary>
        private void AddWMIRootToListDataSet(DataRow _sql, DataRow[] _rowFields, DataTable myTable)
        {
            // The WMI scope is reopened on "root" for every call, using the server and credentials
            // stored by the last Health Check click.
            _wmiutil.CreateScope("root", _server, _username, _password);
            ManagementObjectSearcher _searcher = _wmiutil.WMIQuery("root", _sql["query"].ToString());

            // Each returned object can add several rows, one per property that matches a field of
            // this query.
            foreach (ManagementObject queryObj in _searcher.Get())
            {
                foreach (PropertyData _p in queryObj.Properties)
                {
                    //find the field
                    foreach (DataRow _dr in _rowFields)
                    {
                        // Property and field names are compared without regard to case.
                        if (_p.Name.ToLower() == _dr["name"].ToString().ToLower())
                        {
                            // A field with the right name but another query's id is skipped. The
                            // search goes on, so a later field with the same name and this query's
                            // id can still match.
                            if (_dr["queryID"].ToString() != _sql["id"].ToString())
                                continue;

                            // One list row per matched property: `name` shows the field
                            // description and `value` shows the converted value. The `break` below
                            // stops at the first field that fits.
                            DataRow _newrow = myTable.NewRow();
                            _newrow["value"] = PopulateValue(_p.Name, Convert.ToString(_p.Value), _dr["value"].ToString(), _dr["format"].ToString());
                            _newrow["name"] = _dr["description"].ToString().Trim();
                            myTable.Rows.Add(_newrow);
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Add the rows of a site query to the list table
        /// </summary>
        private void AddSiteToListDataSet(DataRow _sql, DataRow[] _rowFields, DataTable myTable)
        {
            // Runs the query text with "@@SITECODE@@" replaced by the site code found at connect
            // time.
            IResultObject _result = gConnection.QueryProcessor.ExecuteQuery(_sql["query"].ToString().Replace("@@SITECODE@@", _sitecode));
            foreach (IResultObject _record in _result)
            {
                #region
                // Each property of each record is dispatched on its name, so one record can add
                // many list rows.
                foreach (string _p in _record.PropertyNames)
                {
                    switch (_p.ToLower())
                    {
                        //Embedded props
                        case "props":
                            // "props" holds embedded properties keyed by name. Each field of this
                            // query whose name is a key gets a row, read from the embedded
                            // property named by the field's "props" value. Unlike the default
                            // branch, every such field matches, not just the first.
                            foreach (DataRow _dr in _rowFields)
                            {
                                if (_dr["queryID"].ToString() != _sql["id"].ToString())
                                    continue;

                                // The key check uses the untrimmed field name while the lookup
                                // below uses the trimmed one, so field names must not carry
                                // surrounding spaces.
                                if (_record.EmbeddedProperties.ContainsKey(_dr["name"].ToString()))
                                {
                                    DataRow _newrow = myTable.NewRow();
                                    string _name = _dr["name"].ToString().Trim();
                                    _newrow["name"] = _dr["Description"].ToString().Trim();
                                    // The raw embedded value goes through `PopulateValue` like
                                    // every other value, so a field's value map, format and
                                    // decoding all apply here too.
                                    _newrow["value"] = PopulateValue(_name,
                                        _record.EmbeddedProperties[_name][_dr["props"].ToString()].StringValue,
                                        _dr["value"].ToString(),
                                        _dr["format"].ToString());

                                    myTable.Rows.Add(_newrow);
                                }
                            }
                            break;
                        case "multivalue":
                            break;
                        //Registry multi string
                        case "regmultistringlists":
                            // Registry multi-strings: the first field of this query whose name is
                            // a key gets one row holding every string of the list, converted one
                            // by one.
                            foreach (DataRow _dr in _rowFields)
                            {
                                if (_dr["queryID"].ToString() != _sql["id"].ToString())
                                    continue;

                                if (_record.RegMultiStringLists.ContainsKey(_dr["name"].ToString()))
                                {
                                    DataRow _newrow = myTable.NewRow();
                                    string _name = _dr["name"].ToString().Trim();
                                    _newrow["name"] = _dr["Description"].ToString().Trim();

                                    // `Substring(4)` drops the first four characters of the
                                    // field's "props" value to get the inner key, e.g. "abcdName"
                                    // looks up "Name". A "props" value shorter than four
                                    // characters throws.
                                    foreach (string value in _record.RegMultiStringLists[_dr["name"].ToString()][_dr["props"].ToString().Substring(4)].StringArrayValue)
                                    {
                                        // A new row's value starts as DBNull, whose `ToString()`
                                        // is "", so the separator goes only between items, e.g.
                                        // "A, B, C".
                                        if (!string.IsNullOrEmpty(_newrow["value"].ToString()))
                                            _newrow["value"] += ", ";

                                        _newrow["value"] += PopulateValue(_name,
                                             value,
                                             _dr["value"].ToString(),
                                             _dr["format"].ToString());
                                    }

                                    myTable.Rows.Add(_newrow);
                                    // Stops after the first matching field, so one record adds at
                                    // most one row from this branch.
                                    break;
                                }
                            }
                            break;
                        //Embedded Lists
                        case "proplists":
                            // Embedded property lists: only fields of this query whose "props"
                            // value contains '#' are used, and each matching name gets one row.
                            foreach (DataRow _dr in _rowFields)
                            {
                                if (_dr["queryID"].ToString() != _sql["id"].ToString())
                                    continue;

                                // Fields without '#' in "props" are passed over in this branch,
                                // even when their name is a key of the list.
                                if (_dr["props"].ToString().IndexOf('#') != -1)
                                {
                                    if (_record.EmbeddedPropertyLists.ContainsKey(_dr["name"].ToString()))
                                    {
                                        DataRow _newrow = myTable.NewRow();
                                        string _name = _dr["name"].ToString().Trim();
                                        _newrow["name"] = _dr["Description"].ToString().Trim();

                                        // Joins the converted values of every list entry whose key
                                        // equals the field name, separated by ", " as above.
                                        foreach (KeyValuePair<string, IResultObject> value in _record.EmbeddedPropertyLists.Where(l => l.Key == _dr["name"].ToString()))
                                        {
                                            if (!string.IsNullOrEmpty(_newrow["value"].ToString()))
                                                _newrow["value"] += ", ";

                                            // `Substring(5)` drops the first five characters of
                                            // "props" to name the inner property read from each
                                            // list entry.
                                            _newrow["value"] += PopulateValue(_name,
                                                value.Value.PropertyList[_dr["props"].ToString().Substring(5)].ToString(),
                                                _dr["value"].ToString(),
                                                _dr["format"].ToString());
                                        }


                                        myTable.Rows.Add(_newrow);
                                    }
                                }
                            }
                            break;
                        default:
                            // Plain properties: the first field of this query whose name equals
                            // the property name, ignoring case, gives one row.
                            foreach (DataRow _dr in _rowFields)
                            {
                                if (_dr["queryID"].ToString() != _sql["id"].ToString())
                                    continue;

                                // Unlike the "props" branch, the query-id test comes first here,
                                // so fields from other queries never take part in the name match.
                                if (_p.ToLower() == _dr["name"].ToString().ToLower())
                                {
                                    DataRow _newrow = myTable.NewRow();
                                    _newrow["value"] = PopulateValue(_p, _record[_p].StringValue, _dr["value"].ToString(), _dr["format"].ToString());
                                    _newrow["name"] = _dr["description"].ToString().Trim();
                                    myTable.Rows.Add(_newrow);
                                    break;
                                }
                            }
                            break;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds one sub-tab whose table has a "name" and a "value" string column, then fills it
        /// from every query of the tab row. The table is named after the health check, not after
        /// the sub-tab.
        /// </summary>
        private void CreateList(XtraTabControl _tabControl, string _HealthCheckName, string _name, string _desc, DataRow row)
        {
            XtraTabPage _tab = CreateDevExpressTab(_tabControl, _name, _desc, DockStyle.Fill);

            // A new DataSet per sub-tab keeps each list's table apart from the others.
            DataSet dataSQL = new DataSet();
            dataSQL.Tables.Clear();
            dataSQL.Tables.Add(_HealthCheckName);
            dataSQL.Tables[_HealthCheckName].Columns.Add("name", typeof(string));
            dataSQL.Tables[_HealthCheckName].Columns.Add("value", typeof(string));

            // `ReadXml` names nested relations parent_child, so "tab_fields" reaches the fields
            // elements under this tab and "fields_field" reaches each field inside them.
            DataRow[] _rowsTabFields = row.GetChildRows("tab_fields");
            for (int _j = 0; _j < _rowsTabFields.Length; _j++)
            {
                DataRow _rowFieldList = _rowsTabFields[_j];
                DataRow[] _rowsFields = _rowFieldList.GetChildRows("fields_field");

                // The queries are walked inside the field-group loop, so a tab with two field
                // groups runs each of its queries twice, once with each group's fields.
                DataRow[] _rowsTabSQLs = row.GetChildRows("tab_sqls");
                for (int _k = 0; _k < _rowsTabSQLs.Length; _k++)
                {
                    DataRow _sqlTabSQLs = _rowsTabSQLs[_k];
                    DataRow[] _rowsSQL = _sqlTabSQLs.GetChildRows("sqls_sql");
                    for (int _l = 0; _l < _rowsSQL.Length; _l++)
                    {
                        DataRow _rowSql = _rowsSQL[_l];
                        // "root" runs a WMI query on the root namespace and "site" runs a
                        // site-provider query. "sql" and any other type add nothing.
                        switch (_rowSql["type"].ToString().ToLower())
                        { 
                            case "root":
                                AddWMIRootToListDataSet(_rowSql, _rowsFields, dataSQL.Tables[_HealthCheckName]);
                                break;
                            case "site":
                                AddSiteToListDataSet(_rowSql, _rowsFields, dataSQL.Tables[_HealthCheckName]);
                                break;
                            case "sql":
                                break;
                            default:
                                break;
                        }
                    }
                }

            }
            // The grid is created after all queries have run, so the list appears once with every
            // collected row.
            CreateDevExpressGrid("list", dataSQL.Tables[_HealthCheckName], _tab, null);

        }

        /// <summary>
        /// Builds one top-level tab from the health-check file `_xml` inside `gXMLPath`, then adds
        /// a sub-tab for each "tab" element that passes its active test.
        /// </summary>
        private void CreateXMLTab(string _xml)
        {
            // A listed file that is not there is skipped without a message, and the remaining
            // items still load.
            if (!File.Exists(FormatFolder(gXMLPath) + _xml))
                return;

            DataSet dataXML = new DataSet();
            dataXML.ReadXml(FormatFolder(gXMLPath) + _xml);

            // Only the first "healthcheck" row is read. Its name becomes the tab's `Name` and the
            // prefix of every sub-tab name, and its description becomes the visible tab text.
            string _Tabname = dataXML.Tables["healthcheck"].Rows[0]["name"].ToString();
            string _Tabdescription = dataXML.Tables["healthcheck"].Rows[0]["description"].ToString();
            XtraTabPage _tab = CreateDevExpressTab(tabMain, _Tabname, _Tabdescription ,DockStyle.Fill);


            //add the sub tab control
            XtraTabControl _tabControl = new XtraTabControl();
            // The nested tab control fills the new page and holds one sub-tab per "tab" element.
            _tabControl.Dock = DockStyle.Fill;
            _tab.Controls.Add(_tabControl);
            // Result tabs can be closed by the user. The designer sets the Options tab to have no
            // close button.
            _tab.ShowCloseButton = DevExpress.Utils.DefaultBoolean.True;


            // Every "tab" row in the file is considered in document order, and sub-tabs are added
            // in that same order.
            foreach (DataRow _tabRow in dataXML.Tables["tab"].Rows)
            {
                //chk for active
                switch (_tabRow["active"].ToString().ToLower())
                { 
                    // Inside the switch, `continue` skips to the next tab row. "0" never shows the
                    // tab.
                    case "0":
                        continue;                        
                    // These two values show the tab only in one site mode. The site component
                    // manager's IISSSLState is read, and `_continue` is set when the tab does not
                    // fit the mode.
                    case "isnativemode":
                    case "ismixedmode":
                        bool _continue = false;
                        // Runs one site query per tab row that uses these values, so several such
                        // tabs repeat the same lookup.
                        IResultObject _components = gConnection.QueryProcessor.ExecuteQuery("select props from sms_sci_component where sitecode='" + _sitecode + "' and componentname='SMS_SITE_COMPONENT_MANAGER'");
                        foreach (IResultObject _record in _components)
                        {
                            foreach (string _p in _record.PropertyNames)
                            {
                                if (_p.ToLower() == "props")
                                {
                                    if (_record.EmbeddedProperties.ContainsKey("IISSSLState"))
                                    {
                                        // "ismixedmode" is skipped unless IISSSLState is "0", and
                                        // "isnativemode" is skipped when it is "0". With no record
                                        // or no IISSSLState key, `_continue` stays false and the
                                        // tab is shown.
                                        if (_tabRow["active"].ToString().ToLower() == "ismixedmode")
                                            _continue = _record.EmbeddedProperties["IISSSLState"]["value"].StringValue != "0";
                                        if (_tabRow["active"].ToString().ToLower() == "isnativemode")
                                            _continue = _record.EmbeddedProperties["IISSSLState"]["value"].StringValue == "0";

                                        break;
                                    }
                                }
                            }
                        }
                        // The `break` above leaves only the inner property loop, but the decision
                        // holds once IISSSLState has been found.
                        if (_continue)
                            continue;

                        break;
                    default:
                        break;
                }


                // The tab type picks the builder: "list" gives name/value pairs, "grid" gives one
                // column per field. Any other type adds no sub-tab.
                switch (_tabRow["type"].ToString().ToLower())
                { 
                    case "list":
                          // The sub-tab name joins the health check name and the tab's own name,
                          // e.g. "Site" + "Boundaries" gives "SiteBoundaries".
                          CreateList(_tabControl, _Tabname, _tab.Name+_tabRow["name"].ToString(), _tabRow["Description"].ToString(), _tabRow);
                        break;
                    case "grid":
                        CreateGrid(_tabControl, _Tabname, _tab.Name + _tabRow["name"].ToString(), _tabRow["Description"].ToString(), _tabRow, dataXML);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one sub-tab whose table has a string column per field and a row per returned
        /// record. Only "site" queries fill it. The other query types add nothing, and no grid is
        /// created for them.
        /// </summary>
        private void CreateGrid(XtraTabControl _tabControl, string _HealthCheckName, string _name, string _desc, DataRow row, DataSet xmlDataSet)
        {
            XtraTabPage _tab = CreateDevExpressTab(_tabControl, _name, _desc, DockStyle.Fill);

            DataSet dataSQL = new DataSet();
            dataSQL.Tables.Clear();
            // The table is named after the sub-tab, which also matches the tab page name.
            dataSQL.Tables.Add(_name);


            // Same nested walk as `CreateList`: every field group is paired with every query of
            // the tab.
            DataRow[] _rowsTabFields = row.GetChildRows("tab_fields");
            for (int _j = 0; _j < _rowsTabFields.Length; _j++ )
            {
                DataRow _rowFieldList = _rowsTabFields[_j];
                DataRow[] _rowsFields = _rowFieldList.GetChildRows("fields_field");

                DataRow[] _rowsTabSQLs = row.GetChildRows("tab_sqls");
                for (int _k = 0; _k < _rowsTabSQLs.Length; _k ++ )
                {
                    DataRow _sqlTabSQLs = _rowsTabSQLs[_k];
                    DataRow[] _rowsSQL = _sqlTabSQLs.GetChildRows("sqls_sql");
                    for (int _l = 0; _l < _rowsSQL.Length; _l++)
                    {
                        DataRow _rowSql = _rowsSQL[_l];


                        //create a row to the MyDataset for the SQLs (Query and Fields)                        
                        switch (_rowSql["type"].ToString().ToLower())
                        {
                            case "root":
                                break;
                            case "sql":
                                break;
                            case "site":
                                // Without any "field" elements in the file, a site query is not
                                // run, and only an empty grid is added below.
                                if (xmlDataSet.Tables.Contains("field"))
                                {
                                    foreach (DataRow _rowField in _rowsFields)
                                    {
                                        // One string column per field, named by the trimmed field
                                        // name and captioned with its description. A name that an
                                        // earlier query or field group added keeps its column.
                                        if (dataSQL.Tables[_name].Columns.Contains(_rowField["name"].ToString().Trim()))
                                            continue;
                                        DataColumn _column = dataSQL.Tables[_name].Columns.Add(_rowField["name"].ToString().Trim(), typeof(string));
                                        _column.Caption = _rowField["Description"].ToString();                                        
                                        
                                    }                                    

                                    // Runs the query text with "@@SITECODE@@" replaced, the same
                                    // way as the list builder.
                                    IResultObject _result = gConnection.QueryProcessor.ExecuteQuery(_rowSql["query"].ToString().Replace("@@SITECODE@@", _sitecode));
                                    foreach (IResultObject _record in _result)
                                    {
                                        // One table row per record. Fields that no property fills
                                        // stay DBNull and show as empty cells.
                                        DataRow _newrow = dataSQL.Tables[_name].NewRow();
                                        foreach (string _p in _record.PropertyNames)
                                        {
                                            switch (_p.ToLower())
                                            {
                                                //Embedded props
                                                case "props":
                                                    // All fields of the group are tried, whatever their
                                                    // queryID. Each field whose name is an embedded key
                                                    // fills its column from the sub-property named by
                                                    // its "props" value.
                                                    foreach (DataRow _dr in _rowsFields)
                                                    {
                                                        if (_record.EmbeddedProperties.ContainsKey(_dr["name"].ToString()))
                                                        {
                                                            string _fieldName = _dr["name"].ToString().Trim();
                                                            // The trimmed field name is also the column name, so
                                                            // the column created above receives the value.
                                                            _newrow[_fieldName] = PopulateValue(_fieldName,
                                                                _record.EmbeddedProperties[_fieldName][_dr["props"].ToString()].StringValue,
                                                                _dr["value"].ToString(),
                                                                _dr["format"].ToString());
                                                        }
                                                    }
                                                    break;
                                                case "multivalue":
                                                    break;
                                                //Registry multi string
                                                case "regmultistringlists":
                                                    // Each field whose name is a registry multi-string
                                                    // key gets its cell filled with every string, joined
                                                    // by ", ".
                                                    foreach (DataRow _dr in _rowsFields)
                                                    {
                                                        if (_record.RegMultiStringLists.ContainsKey(_dr["name"].ToString() ))
                                                        {
                                                            string _fieldName = _dr["name"].ToString().Trim();

                                                            // As in the list builder, the first four characters
                                                            // of "props" are dropped to reach the inner key.
                                                            foreach (string value in _record.RegMultiStringLists[_dr["name"].ToString()][_dr["props"].ToString().Substring(4)].StringArrayValue)
                                                            {
                                                                if (!string.IsNullOrEmpty(_newrow[_fieldName].ToString()))
                                                                    _newrow[_fieldName] += ", ";

                                                                _newrow[_fieldName] += PopulateValue(_fieldName,
                                                                    value,
                                                                    _dr["value"].ToString(),
                                                                    _dr["format"].ToString());
                                                            }
                                                        }
                                                    }
                                                    break;
                                                //Embedded Lists
                                                case "proplists":
                                                    // Embedded property lists fill the first field whose
                                                    // name is a key. There is no '#' test here, unlike
                                                    // the list builder.
                                                    foreach (DataRow _dr in _rowsFields)
                                                    {
                                                        if (_record.EmbeddedPropertyLists.ContainsKey(_dr["name"].ToString()))
                                                        {
                                                            string _fieldName = _dr["name"].ToString().Trim();

                                                            foreach (KeyValuePair<string, IResultObject> value in _record.EmbeddedPropertyLists.Where(l => l.Key == _dr["name"].ToString()))
                                                            {
                                                                if (!string.IsNullOrEmpty(_newrow[_fieldName].ToString()))
                                                                    _newrow[_fieldName] += ", ";

                                                                _newrow[_fieldName] += PopulateValue(_fieldName,
                                                                    value.Value.PropertyList[_dr["props"].ToString().Substring(5)].ToString(),
                                                                    _dr["value"].ToString(),
                                                                    _dr["format"].ToString());
                                                            }

                                                            // Stops after the first matching field for this
                                                            // record.
                                                            break;
                                                        }
                                                    }
                                                    break;
                                                default:
                                                    // A plain property fills the column of each field
                                                    // whose name matches it, ignoring case.
                                                    foreach (DataRow _dr in _rowsFields)
                                                    {
                                                        // `_newrow[_p]` finds the column by the property's
                                                        // own spelling. DataTable column lookup falls back
                                                        // to a case-insensitive match, so "SiteCode" reaches
                                                        // a column named "sitecode".
                                                        if (_p.ToLower() == _dr["name"].ToString().ToLower())
                                                            _newrow[_p] = PopulateValue(_p,
                                                                _record[_p].StringValue,
                                                                _dr["value"].ToString(),
                                                                _dr["format"].ToString());
                                                    }
                                                    break;
                                            }
                                        }

                                        //add the record
                                        dataSQL.Tables[_name].Rows.Add(_newrow);
                                    }
                                }

                                // A grid is added for each "site" query that runs, and it shows
                                // the whole table as filled so far. It is sized from the current
                                // field group's rows.
                                CreateDevExpressGrid("grid", dataSQL.Tables[_name], _tab, _rowsFields);
                                break;
                            case "wmi":
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Convert Memory unit
        /// </summary>
        private string ConvertMemory(string memory)
        {            
            // Blank or whitespace input returns an empty string. Any other text must parse as a
            // 64-bit integer, or `Convert.ToInt64` throws.
            if (memory.Trim() =="")
                return "";

            // `i` counts how many times the value is divided by 1024, and so picks the unit below.
            int i = 0;
            string cFormatRate = string.Empty;
            // `m` stays one division ahead of `TheMem`, so the loop stops while `TheMem` is still
            // at least 1. For 5368709120: m starts at 5242880, the loop runs three times, and
            // TheMem ends at 5 with i = 3, giving "5 GB".
            Int64 TheMem = Convert.ToInt64(memory);
            Int64 m = TheMem / 1024;

            // Integer division drops remainders, e.g. 1536 bytes becomes "1 KB". `Math.Abs` keeps
            // negative values scaling the same way.
            while (Math.Abs(m) > 0)
            {
                TheMem = TheMem / 1024;
                m = m / 1024;
                i = i + 1;
            }

            // Five or more divisions match no case, so the unit stays empty and only the number
            // and a space are returned.
            switch (i) 
            {
		        case 0:
			        cFormatRate = "bytes";
			    break;
		        case 1:
			        cFormatRate = "KB";
			    break;
		        case 2:
			        cFormatRate = "MB";
			    break;
		        case 3:
			        cFormatRate = "GB";
			    break;
		        case 4:
			        cFormatRate = "TB";
			    break;
	        }

	        return Convert.ToString(TheMem) + " " + cFormatRate;
        }


        /// <summary>
        /// Perform the various formats
        /// </summary>
        private string PopulateValue(string _FieldName, string _WMIData, string _QueryData, string _format)
        {
            string _temp = "";

            // Without a value map the raw value is formatted by the field's "format" code. With a
            // map it is translated instead, and the format code is not used.
            if (String.IsNullOrEmpty(_QueryData))
            {                
                _temp = _WMIData;
                // The format code is compared as an exact string. Empty or unknown codes return
                // the raw value unchanged.
                switch (_format)
                {
                    // Whole seconds to whole minutes, truncated, e.g. "3600" gives "60" and "119"
                    // gives "1". Non-integer text throws.
                    case "1": //to minutes
                        _temp = Convert.ToString(Math.Abs(Convert.ToInt32(_temp) / 60));
                        break;
                    // Seconds to whole hours, truncated, e.g. "7200" gives "2".
                    case "2": //to hours
                        _temp = Convert.ToString(Math.Abs(Convert.ToInt32(_temp) / 60 / 60));
                        break;
                    // Parses a WMI DMTF datetime string and returns the long date in the current
                    // culture. The time of day is dropped.
                    case "3":
                        _temp = ManagementDateTimeConverter.ToDateTime(_temp).ToLongDateString();
                        break;
                    // Byte count to a scaled size with a unit, via `ConvertMemory`.
                    case "4":
                        _temp = ConvertMemory(_temp);
                        break;
                    // "SubjectStr" is checked before "SubjectAttr", and the text after the first
                    // ':' is appended. A value with neither word gives the fixed purpose-only
                    // text.
                    case "5":
                        if (_temp.IndexOf("SubjectStr") >= 0)
                            _temp = "Certificate criteria: subject contains string " + _temp.Substring(_temp.IndexOf(":")+1);
                        else if (_temp.IndexOf("SubjectAttr") >= 0)
                            _temp = "Certificate criteria: subject or alt includes attributes " + _temp.Substring(_temp.IndexOf(":") + 1);
                        else
                            _temp = "Certificate criteria: Check only certificate purpose";
                        break;
                    case "6":
                        _temp = "I need fix it!! (6)";
                        break;
                    // Reads four two-digit fields that end 5, 8, 11 and 14 characters from the
                    // end. For a 25-character value those are characters 20–21, 17–18, 14–15 and
                    // 11–12. Values shorter than 14 characters throw.
                    case "7":
                        int _length = _temp.Length;
                        int _seconds = Convert.ToInt32(_temp.Substring(_length - 5, 2));
                        int _minutes = Convert.ToInt32(_temp.Substring(_length - 8, 2));
                        int _hours = Convert.ToInt32(_temp.Substring(_length - 11, 2));
                        int _days = Convert.ToInt32(_temp.Substring(_length - 14, 2));
                         
                        // The first non-zero field, read in this order, sets the text. If all four
                        // are zero, the raw value is returned.
                        if (_seconds != 0) { _temp = _seconds.ToString() + " minutes"; }
                        else if (_minutes != 0) { _temp = _minutes.ToString() + " hours"; }
                        else if (_hours != 0)
                        {
                            // `_length` is reused as the remainder. A third field of 14 gives "2
                            // weeks", while 10 gives "10 days".
                            Math.DivRem(_hours, 7, out _length);
                            if (_length == 0)
                                _temp = Convert.ToString(_hours / 7) + " weeks";
                            else
                                _temp = Convert.ToString(_hours) + " days";
                        }
                        else if (_days != 0) { _temp = _days.ToString() + " months"; }

                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The map is "key=text" pairs split on ';', e.g. with "0=Disabled;1=Enabled" a raw
                // "1" gives "Enabled".
                string[] _arrData = _QueryData.Split(';');
                foreach (string _string in _arrData)
                {
                    // Keys are compared without regard to case, and the first matching pair wins.
                    // If no pair matches, the result is an empty string. Each pair needs an '=',
                    // or `Substring` gets -1 and throws.
                    if (_WMIData.ToLower().Equals(_string.Substring(0,_string.IndexOf("=")).ToLower()))
                    {
                        // Takes everything after the first '=', so the text may itself contain
                        // '='.
                        _temp = _string.Substring(_string.IndexOf("=")+1);
                        break;
                    }
                }
            }

            //chk for conversion
            switch (_FieldName.ToLower())
            {
                // These four field names are decoded after mapping or formatting, whichever ran.
                case "brandingtitle":
                case "sumbrandingsubtitle":
                case "swdbrandingsubtitle":
                case "osdbrandingsubtitle":
                    _temp = DecodeText(_temp);
                    break;
                default:
                    break;
            }

            // Every caller stores this string as a table cell or appends it to one.
            return _temp;
        }


        /// <summary>
        /// Same property-to-row matching as `AddWMIRootToListDataSet`, but it draws fields from
        /// every "field" row in `xmlDataSet` and writes to the table `_name` in `myDataSet`. That
        /// table must already have "name" and "value" columns.
        /// </summary>
        private void AddWMIRootToDataSet(DataSet myDataSet, DataSet xmlDataSet, string _name, string _sql, string _queryID)
        {
            _wmiutil.CreateScope("root", _server, _username, _password);
            ManagementObjectSearcher _searcher = _wmiutil.WMIQuery("root", _sql);

            foreach (ManagementObject queryObj in _searcher.Get())
            {
                foreach (PropertyData _p in queryObj.Properties)
                {
                    //find the field
                    if (xmlDataSet.Tables.Contains("field"))
                    {
                        // Fields are matched by name first and then filtered by query id, so a
                        // same-named field of another query does not end the search.
                        foreach (DataRow _dr in xmlDataSet.Tables["field"].Rows)
                        {
                            if (_p.Name.ToLower() == _dr["name"].ToString().ToLower())
                            {
                                if (_dr["queryID"].ToString() != _queryID)
                                    continue;

                                // One row per matching property. `break` keeps a property from
                                // adding a second row through another field.
                                DataRow _newrow = myDataSet.Tables[_name].NewRow();
                                _newrow["value"] = PopulateValue(_p.Name, Convert.ToString(_p.Value), _dr["value"].ToString(), _dr["format"].ToString());
                                _newrow["name"] = _dr["description"].ToString().Trim();
                                myDataSet.Tables[_name].Rows.Add(_newrow);
                                break;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Decode hex encoded Text
        /// </summary>
        public static string DecodeText(string encodedText)
        {
            string _text;

            _text = string.Empty;
            // The first six characters are dropped. The rest is read as 4-character groups, and
            // the last two characters of each group are parsed as a hex byte, e.g. a group "0041"
            // becomes 'A'. Input shorter than six characters throws.
            encodedText = encodedText.Substring(6);

            // `i + 4 <= Length` leaves out a trailing group shorter than four characters, so an
            // incomplete group adds nothing.
            for (int i = 0; i <= encodedText.Length; i += 4)
            {
                if (i + 4 <= encodedText.Length )
                {
                    if (encodedText.Substring(i + 2, 2) != "")
                    {
                        // Each group yields one character between code 0 and 255. Invalid hex
                        // digits make `Convert.ToInt32` throw.
                        _text += Convert.ToChar(Convert.ToInt32(encodedText.Substring(i + 2, 2), 16));
                    }
                }
            }                

            return _text;
        }

        /// <summary>
        /// Adds name/value rows from one site query to the table `_name`, using all "field" rows
        /// whose queryID equals `_queryID`. Properties named "proplists" are skipped.
        /// </summary>
        private void AddSiteToDataSet(String Type, DataSet myDataSet, DataSet xmlDataSet, string _name, string _sql, string _queryID)
        {

            IResultObject _result = gConnection.QueryProcessor.ExecuteQuery(_sql.Replace("@@SITECODE@@", _sitecode));
            foreach (IResultObject _record in _result)
            {
                foreach (string _p in _record.PropertyNames)
                {

                    // Embedded property lists are passed over entirely in this method.
                    if (_p.ToLower() == "proplists")
                        continue;

                    // Each field of this query whose name is an embedded key adds its own row, so
                    // one "props" property can add several rows.
                    if (_p.ToLower() == "props") {
                        if (xmlDataSet.Tables.Contains("field"))
                        {
                            foreach (DataRow _dr in xmlDataSet.Tables["field"].Rows)
                            {
                                if (_dr["queryID"].ToString() != _queryID)
                                    continue;

                                if (_record.EmbeddedProperties.ContainsKey(_dr["name"].ToString()))
                                {
                                    DataRow _newrow = myDataSet.Tables[_name].NewRow();
                                    string _fieldName = _dr["name"].ToString().Trim();
                                    _newrow["name"] = _dr["Description"].ToString().Trim();
                                    _newrow["value"] = PopulateValue(_fieldName,
                                        _record.EmbeddedProperties[_fieldName][_dr["props"].ToString()].StringValue,
                                        _dr["value"].ToString(),
                                        _dr["format"].ToString());
                                    myDataSet.Tables[_name].Rows.Add(_newrow);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A plain property adds one row for the first field of this query with the
                        // same name, ignoring case.
                        if (xmlDataSet.Tables.Contains("field"))
                        {
                            foreach (DataRow _dr in xmlDataSet.Tables["field"].Rows)
                            {
                                if (_dr["queryID"].ToString() != _queryID)
                                    continue;

                                if (_p.ToLower() == _dr["name"].ToString().ToLower())
                                {
                                    DataRow _newrow = myDataSet.Tables[_name].NewRow();
                                    _newrow["value"] = PopulateValue(_p, _record[_p].StringValue, _dr["value"].ToString(), _dr["format"].ToString());
                                    _newrow["name"] = _dr["description"].ToString().Trim();
                                    myDataSet.Tables[_name].Rows.Add(_newrow);
                                    break;
                                }

                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Builds a grid page straight on `tabMain` from a file's "Query" and "field" tables. Only
        /// queries whose namespace is "site" add data.
        /// </summary>
        private void MontaPaginaSimpleGrid(DataSet xmlDataSet, string _desc, string _name, string _returntype)
        {
            XtraTabPage _tab = tabMain.TabPages.Add();
            _tab.Name = _name;
            _tab.Text = _desc;

            DataSet myDataSet = new DataSet();
            myDataSet.Tables.Clear();
            myDataSet.Tables.Add(_name);

            // Each "Query" row is read by column name. The file needs name, description, sql,
            // type, namespace and queryID for each query.
            for (int _i = 0; _i < xmlDataSet.Tables["Query"].Rows.Count; _i++)
            {
                string _dName = xmlDataSet.Tables["Query"].Rows[_i]["name"].ToString().ToLower();
                string _dDescription = xmlDataSet.Tables["Query"].Rows[_i]["description"].ToString();
                string _dSQL = xmlDataSet.Tables["Query"].Rows[_i]["sql"].ToString();
                string _dType = xmlDataSet.Tables["Query"].Rows[_i]["type"].ToString().ToLower();
                string _dNameSpace = xmlDataSet.Tables["Query"].Rows[_i]["namespace"].ToString().ToLower();
                string _dQueryID = xmlDataSet.Tables["Query"].Rows[_i]["queryID"].ToString().ToLower();

                try
                {
                    //create a row to the MyDataset for the SQLs (Query and Fields)
                    switch (_dNameSpace.ToLower())
                    {
                        // "root", "sql" and "wmi" namespaces add no data here.
                        case "root":
                            break;
                        case "sql":
                            break;
                        // Without a "field" table the query is not run, and the grid below binds
                        // to an empty table.
                        case "site":
                            if (xmlDataSet.Tables.Contains("field"))
                            {
                                foreach (DataRow _dr in xmlDataSet.Tables["field"].Rows)
                                {
                                    // A column is added for every field in the file, not just this
                                    // query's, so all queries share one column set.
                                    myDataSet.Tables[_name].Columns.Add(_dr["name"].ToString().Trim(), typeof(string));
                                }

                                // Runs the query text with the site code in place of
                                // "@@SITECODE@@".
                                IResultObject _result = gConnection.QueryProcessor.ExecuteQuery(_dSQL.Replace("@@SITECODE@@", _sitecode));
                                foreach (IResultObject _record in _result)
                                {
                                    DataRow _newrow = myDataSet.Tables[_name].NewRow();
                                    foreach (string _p in _record.PropertyNames)
                                    {
                                        if (_p.ToLower() == "proplists")
                                            continue;

                                        // "props" values are not copied here. Only plain
                                        // properties fill cells.
                                        if (_p.ToLower() == "props")
                                        { }
                                        else
                                        {
                                            foreach (DataRow _dr in xmlDataSet.Tables["field"].Rows)
                                            {

                                                // The first field with the property's name, ignoring
                                                // case, fills that property's column.
                                                if (_p.ToLower() == _dr["name"].ToString().ToLower())
                                                {
                                                    _newrow[_p] = PopulateValue(_p, _record[_p].StringValue, _dr["value"].ToString(), _dr["format"].ToString());
                                                    break;
                                                }

                                            }

                                        }
                                    }
                                    //add the record
                                    myDataSet.Tables[_name].Rows.Add(_newrow);
                                }
                            }

                            break;
                        case "wmi":
                            break;

                    }

                }
                catch (Exception ex)
                {
                    // Shows the message and then rethrows, so the page build stops and the caller
                    // receives the original exception.
                    ShowErrorMessage("Unable to execute WMI command", ex);
                    throw;
                }
            }

            //create the grid
            GridControl grid = new GridControl();
            // Same grid setup and column sizing as the "grid" case of `CreateDevExpressGrid`, but
            // columns come from every "field" row of the file.
            GridView view = new GridView(grid);
            view.OptionsBehavior.Editable = false;
            view.OptionsCustomization.AllowGroup = false;
            view.OptionsView.ShowGroupPanel = false;
            grid.MainView = view;
            grid.DataSource = myDataSet.Tables[_name];
            _tab.Controls.Add(grid);
            grid.Dock = DockStyle.Fill;

            grid.RefreshDataSource();
            grid.ForceInitialize();
            view.PopulateColumns(grid.DataSource);
            view.RefreshData();
            view.BestFitColumns();

            // When fields exist, the generated columns are replaced by one captioned column per
            // field, with the same `Tag` flag for the "bestfit" pass.
            if (xmlDataSet.Tables.Contains("field"))
            {
                view.Columns.Clear();
                foreach (DataRow _dr in xmlDataSet.Tables["field"].Rows)
                {
                    GridColumn _col = view.Columns.Add();
                    _col.FieldName = _dr["name"].ToString();
                    _col.Caption = _dr["description"].ToString();
                    _col.OptionsColumn.AllowEdit = false;
                    _col.Visible = true;
                    if (_dr["bestfit"].ToString() == "true")
                        _col.Tag = 1;
                    else
                        _col.Tag = 0;

                }
            }

            view.BestFitColumns();

            // Flagged columns get the narrow-then-fit pass. Columns with a null Tag throw and are
            // skipped by the empty catch.
            for (int _i = 0; _i < view.Columns.Count; _i++)
            {
                try
                {
                    if (view.Columns[_i].Tag.ToString() == "1")
                    {
                        view.Columns[_i].Width -= 1;
                        view.Columns[_i].BestFit();
                    }
                }
                catch { }
            }

        }

        /// <summary>
        /// Removes all result tabs and at once ends the batch update, leaving only the Options tab.
        /// The connection and site code stay as they were.
        /// </summary>
        private void btnNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            TabControlUpdate(false);
            TabControlUpdate(true);
        }

        private void edtXMLPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only OK updates the path. The editor and `gXMLPath` are set together, so the next
            // run reads from the new folder.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {                
                edtXMLPath.EditValue = folderBrowserDialog1.SelectedPath;
                gXMLPath = folderBrowserDialog1.SelectedPath;
            }
        }

        private void edtXMLPath_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows every key press, so the path can only come from the dialogs. The designer
            // also wires this handler to the Word template editor.
            e.Handled = true;
        }

        /// <summary>
        /// Checking the box clears the login and password and makes both editors read-only.
        /// Unchecking only makes them editable again and does not bring the old text back.
        /// </summary>
        private void chkLoggeduser_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkLoggeduser.Checked)
            {
                // Set to null rather than "". `Convert.ToString` reads null as "" when the values
                // are used or saved.
                edtLogin.EditValue = null;
                edtPassword.EditValue = null;

                edtLogin.Properties.ReadOnly = true;
                edtPassword.Properties.ReadOnly = true;
            }
            else
            {
                edtLogin.Properties.ReadOnly = false;
                edtPassword.Properties.ReadOnly = false;
            }
        }

        /// <summary>
        /// Saves the form's settings to the user's registry key on every close, whichever way the
        /// window closes. The password editor is not written.
        /// </summary>
        private void FMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Microsoft.Win32.RegistryKey keyBase = Microsoft.Win32.Registry.CurrentUser;
            // The key is opened writable. If it does not exist yet it is created and then opened
            // again, since `CreateSubKey`'s return value is not kept.
            Microsoft.Win32.RegistryKey keyOpt = keyBase.OpenSubKey(_SCCMHealthCheckRegistryKey, true);
            if (keyOpt == null)
            {
                keyBase.CreateSubKey(_SCCMHealthCheckRegistryKey);
                keyOpt = keyBase.OpenSubKey(_SCCMHealthCheckRegistryKey, true);
            }

            if (keyOpt != null)
            {
                // Null editor values are saved as empty strings, so `FMain_Load` reads them back
                // as "".
                keyOpt.SetValue("server", Convert.ToString(edtServer.EditValue));
                keyOpt.SetValue("login", Convert.ToString(edtLogin.EditValue));
                // Booleans are stored as the ints 1 and 0, which become DWORDs that `FMain_Load`
                // casts back with `(int)`.
                if (chkLoggeduser.Checked)
                    keyOpt.SetValue("loggeduser", 1);
                else
                    keyOpt.SetValue("loggeduser", 0);

                if (this.WindowState == FormWindowState.Maximized)
                    keyOpt.SetValue("IsMax", 1);
                else
                    keyOpt.SetValue("IsMax", 0);

                // Size and position are saved even when the form is maximized. The load logic
                // ignores them while IsMax is 1.
                keyOpt.SetValue("width", this.Width);
                keyOpt.SetValue("height", this.Height);
                keyOpt.SetValue("top", this.Top);
                keyOpt.SetValue("left", this.Left);

                keyOpt.SetValue("XMLPath", Convert.ToString(edtXMLPath.EditValue));
                keyOpt.SetValue("Wordtemplate", Convert.ToString(edtWordTemplate.EditValue));

                // Writes the key's changes to the registry before the process exits.
                keyOpt.Flush();
            }

            // 0 after the Exit button, otherwise the starting value of 1.
            Environment.ExitCode = _Close;
        }

        /// <summary>
        /// Only OK changes the editor. The template path is not used elsewhere in this form and is
        /// only saved at close.
        /// </summary>
        private void edtWordTemplate_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                edtWordTemplate.EditValue = openFileDialog1.FileName;                
            }
        }

        /// <summary>
        /// Shows the About form modally, and the `using` block disposes it when it closes.
        /// </summary>
        private void btnAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FAbout frmAbout = new FAbout())
                frmAbout.ShowDialog();
        }


    }
}
