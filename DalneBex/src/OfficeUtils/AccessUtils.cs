/*
 * Builds and fills an Access database file holding a single RecipientList table of text columns.
 * Connection strings are chosen by process bitness and, on 64-bit, by the running Word version.
 * CreateEmptyMDBFile makes the file, through an external helper executable on 64-bit or late-bound
 * ADOX on 32-bit, and can read the empty table back. FillMDBFile or FillMDBFileFromDataTable must
 * then run against that file: each opens its own connection and inserts one row per recipient with
 * positional OleDb parameters. Failures are rethrown with diagnostic entries added to
 * Exception.Data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Data.OleDb;
using System.Data;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Word;
using DalneBex.Model;
using DalneBex.OfficeUtils;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using DalneBex.Dialog;

namespace DalneBex.OfficeUtils
{
    [ComVisible(false)]
    public class AccessUtils
    {
        /// <summary>
        /// Every query, table creation and helper argument file uses this name. Because it is a
        /// writable static, changing it affects all later calls.
        /// </summary>
        public static string RecipientListTableName = "RecipientList";

        public static Boolean x64
        {
            get
            {
                // This reflects the bitness of the current process, not of the operating system. A
                // 32-bit Word on 64-bit Windows takes the false branch.
                return (IntPtr.Size == 8);
            }
        }

        /// <summary>
        /// Builds a Jet 4.0 string with Engine Type 5 for the given file. The 12, 14 and 15
        /// variants below differ only in the fixed ACE provider version.
        /// </summary>
        public static string GetCatalogConnectionString4(string filePath)
        {
            string str = string.Empty;

            str = @"Provider=Microsoft.Jet.OLEDB.4.0;";
            str += "Data Source=" + filePath + ";Jet OLEDB:Engine Type=5";

            return str;
        }

        public static string GetCatalogConnectionString12(string filePath)
        {
            string str = string.Empty;

            str = @"Provider=Microsoft.ACE.OLEDB.12.0;";
            str += "Data Source=" + filePath + ";";

            return str;
        }

        public static string GetCatalogConnectionString14(string filePath)
        {
            string str = string.Empty;

            str = @"Provider=Microsoft.ACE.OLEDB.14.0;";
            str += "Data Source=" + filePath + ";";

            return str;
        }

        public static string GetCatalogConnectionString15(string filePath)
        {
            string str = string.Empty;

            str = @"Provider=Microsoft.ACE.OLEDB.15.0;";
            str += "Data Source=" + filePath + ";";

            return str;
        }

        /// <summary>
        /// Example: in a 64-bit process under Word 2013 with filePath "a.mdb", the result is
        /// "Provider=Microsoft.ACE.OLEDB.15.0;Data Source=a.mdb;". On 64-bit, any Word version
        /// other than 2010, 2013 or 2016 matches no case and returns the empty string.
        /// </summary>
        public static string GetCatalogConnectionString(string filePath)
        {
            var str = string.Empty;
            if (AccessUtils.x64)
            {
                 switch (AddinModule.CurrentInstance.WordVersion)
                {
                    case ADXWordVersion.v2010:
                        str = @"Provider=Microsoft.ACE.OLEDB.12.0;";
                        str += "Data Source=" + filePath + ";";
                        break;

                    case ADXWordVersion.v2013:
                        str = @"Provider=Microsoft.ACE.OLEDB.15.0;";
                        str += "Data Source=" + filePath + ";";
                        break;

                    case ADXWordVersion.v2016:
                        str = @"Provider=Microsoft.ACE.OLEDB.16.0;";
                        str += "Data Source=" + filePath + ";";
                        break;
                }
            }
            else
            {
                str = @"Provider=Microsoft.Jet.OLEDB.4.0;";
                str += "Data Source=" + filePath + ";Jet OLEDB:Engine Type=5";
            }

            return str;
        }

        /// <summary>
        /// Records every column of every row from the OLE DB root enumerator in err.Data, which
        /// shows which providers the machine has when creation fails. Keys carry the 1-based row
        /// number and the column name, so they stay distinct across rows.
        /// </summary>
        private static void AddAvailableOleDbProviders(Exception err)
        {
            var rootEnumerator = OleDbEnumerator.GetRootEnumerator();
            {
                int i = 1;

                while (rootEnumerator.Read())
                {
                    for (int x = 0; x < rootEnumerator.FieldCount; x++)
                    {
                        err.Data.Add(string.Format("Available provider [{0}] {1}", i, rootEnumerator.GetName(x)), rootEnumerator.GetValue(x).ToString());
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// On 64-bit this is the catalog string, whose provider follows the Word version; on
        /// 32-bit it is Jet 4.0 without the engine type.
        /// </summary>
        public static string GetConnectionString(string filePath)
        {
            string str = string.Empty;
            if (AccessUtils.x64)
            {
                str = GetCatalogConnectionString(filePath);
            }
            else
            {
                str = @"Provider=Microsoft.Jet.OLEDB.4.0;";
                str += "Data Source=" + filePath;
            }

            return str;
        }

        public static DataTable OpenTable(string dataBasePath)
        {
            // This uses GetConnectionString, so on 32-bit the string carries no engine type,
            // unlike the catalog string used for creation.
            var connectionString = GetConnectionString(dataBasePath);

            DataTable table = new DataTable();
            // The using block closes the connection once Fill has copied every row into the
            // detached DataTable. The returned table stays usable after that.
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                OleDbCommand cmd = new OleDbCommand(string.Format("SELECT * FROM {0}", RecipientListTableName), conn);
                conn.Open();
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd);
                dataAdapter.Fill(table);
            }

            return table;
        }
       
        /// <summary>
        /// Forwards to the late-binding version. The bare rethrow keeps the original stack trace
        /// and any Data entries added on the way.
        /// </summary>
        public static void CreateEmptyMDBFile(List<FieldWrapper> fields, string exportFilePath, bool addAddress1, bool openTable, ref DataTable openThisTable)
        {
            try
            {
                CreateEmptyMDBFileLateBinding(fields, exportFilePath, addAddress1, openTable, ref openThisTable);
            }
            catch { throw; }
        }

        /// <summary>
        /// Creates exportFilePath with a RecipientList table of 255-character Unicode text columns,
        /// one for each field's NativeName in list order. When openTable is true, openThisTable
        /// receives the empty table read back from the new file. The addAddress1 argument is not
        /// read here.
        /// </summary>
        public static void CreateEmptyMDBFileLateBinding(List<FieldWrapper> fields, string exportFilePath, bool addAddress1, bool openTable, ref DataTable openThisTable)
        {

            object objTable = null;
            object objTables = null;
            object objConnection = null;
            object objADOXcat = null;
            object objColumns = null;

            string debug_step = "1";
            try
            {
                // Any existing file is removed first so the database is created fresh. If deletion
                // fails, the user is told and the method returns without creating anything or
                // touching openThisTable.
                if (File.Exists(exportFilePath))
                {
                    try
                    {
                        File.Delete(exportFilePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Sorry, could not delete " + Environment.NewLine + exportFilePath + Environment.NewLine + "Please, reopen Word application." + Environment.NewLine + ex.Message);
                        return;
                    }
                }
                // On a 64-bit process the table definition goes into an arguments file beside the
                // assembly. The helper executable then runs with the single argument "create", and
                // this method waits for it to finish.
                if (x64)
                {
                    debug_step = "x64-1";
                    var data = new GarviNorArgs();
                    data.MdbFileName = exportFilePath;
                    data.TableName = RecipientListTableName;
                    debug_step = "x64-2";
                    for (int i = 0; i < fields.Count; i++)
                    {
                        data.Fields.Add(new GarviNorArgsField(fields[i].NativeName, (int)DataTypeEnum.adVarWChar, 255));
                    }
                  
                    debug_step = "x64-3";

                    debug_step = "x64-4";
                    var garviNorArgsFilePath = System.IO.Path.Combine(Utils.AssemblyDirectory, GarviNorArgs.FileName);
                    // A leftover arguments file from an earlier run is removed before the new one
                    // is written.
                    if (File.Exists(garviNorArgsFilePath))
                    {
                        File.Delete(garviNorArgsFilePath);
                    }
                    debug_step = "x64-5";
                    data.SaveToFile(garviNorArgsFilePath, true);

                    debug_step = "x64-6";
                    var garviNorFilePath = System.IO.Path.Combine(Utils.AssemblyDirectory, Consts.GarviNorFileName);

                    try
                    {
                        debug_step = "x64-7";
                        ProcessStartInfo startInfo = new ProcessStartInfo()
                            {
                                Arguments = string.Format("\"{0}\"", "create"),
                                CreateNoWindow = true,
                                LoadUserProfile = true,
                                FileName = garviNorFilePath,
                                UseShellExecute = true,
                                WindowStyle = ProcessWindowStyle.Hidden
                            };

                        debug_step = "x64-8";  
                        using (System.Diagnostics.Process exeProcess = new System.Diagnostics.Process { StartInfo = startInfo })
                        {
                            debug_step = "x64-9"; 
                            exeProcess.Start();
                            debug_step = "x64-10"; 
                            // This blocks until the helper exits, so the file it creates is in
                            // place before OpenTable runs below. The exit code is not read.
                            exeProcess.WaitForExit();
                        }
                        debug_step = "x64-11"; 
                    }
                    catch (Exception startError)
                    {
                        // Both paths and the last step reached go into the exception before
                        // rethrowing. The outer catch then adds the connection string and the
                        // provider list.
                        startError.Data.Add("garviNorArgsFilePath", garviNorArgsFilePath);
                        startError.Data.Add("garviNorFilePath", garviNorFilePath);
                        startError.Data.Add("x64=step", debug_step);
                        throw;
                    }
                    finally
                    {
                        // The arguments file is removed whether the helper succeeded, failed or
                        // never started.
                        if (File.Exists(garviNorArgsFilePath))
                        {
                            File.Delete(garviNorArgsFilePath);
                        }
                    }

                    
                }
                else
                {
         

                // On 32-bit, ADOX is driven through ProgIDs and InvokeMember, so no ADOX interop
                // reference is compiled in. The connection string here is the Jet 4.0 one with
                // Engine Type 5.
                var connectionString = GetCatalogConnectionString(exportFilePath);
                debug_step = "2";
               

                objADOXcat = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Catalog"));
                
                debug_step = "3";
                // Catalog.Create writes the new database file and returns an ADO Connection. It is
                // kept in objConnection only so that it can be released.
                objConnection = objADOXcat.GetType().InvokeMember("Create", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, objADOXcat, new object[] { connectionString });
             
                debug_step = "4";
                objTable = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Table"));
                
                debug_step = "5";
                objTable.GetType().InvokeMember("Name", BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty, null, objTable, new object[] { RecipientListTableName });
               
                debug_step = "6";
                objColumns = objTable.GetType().InvokeMember("Columns", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, objTable, new object[0]);

                debug_step = "7";

                for (int i = 0; i < fields.Count; i++)
                {
                    // Each Append passes name, type and defined size, so every column becomes
                    // adVarWChar of length 255 under the field's NativeName.
                    objColumns.GetType().InvokeMember("Append", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, objColumns, new object[] { fields[i].NativeName, (int)DataTypeEnum.adVarWChar, 255 });
                }

                debug_step = "8";

                debug_step = "9";
                System.Collections.IEnumerable enm = (System.Collections.IEnumerable)objColumns;
                debug_step = "10";
                // Every column is marked nullable before the table joins the catalog's Tables
                // collection, so inserted rows may leave any column empty.
                foreach (object _objColumn in enm)
                {
                    _objColumn.GetType().InvokeMember("Attributes", BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty, null, _objColumn, new object[] { (int)ColumnAttributesEnum.adColNullable });
                }

                debug_step = "11";
                objTables = objADOXcat.GetType().InvokeMember("Tables", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, objADOXcat, new object[0]);

                debug_step = "12";
                // Appending the table to Tables is what writes its definition into the database
                // file.
                objTables.GetType().InvokeMember("Append", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, objTables, new object[] { objTable });


                debug_step = "13";
                Marshal.FinalReleaseComObject(objTable);

                debug_step = "14";
                Marshal.FinalReleaseComObject(objTables);

                debug_step = "15";
                Marshal.FinalReleaseComObject(objColumns);

                debug_step = "16";
                Marshal.FinalReleaseComObject(objConnection);

                debug_step = "17";
                Marshal.FinalReleaseComObject(objADOXcat);

                debug_step = "18";

                } //32 bit engine


                // Runs after both the 64-bit and the 32-bit branch. OpenTable opens the new file
                // again through GetConnectionString.
                if (openTable)
                {
                    openThisTable = OpenTable(exportFilePath);
                }

                debug_step = "19";

            }
            catch (Exception e)
            {
                // The catalog string is rebuilt here for the report. The step key is "x32-Step" on
                // both paths, but it holds whichever step the 64-bit or 32-bit code reached last.
                e.Data.Add("CreateEmptyMDBFileLateBinding ConnectionString", GetCatalogConnectionString(exportFilePath));
                e.Data.Add("x32-Step", debug_step);
                AddAvailableOleDbProviders(e);
                throw;
            }
            finally
            {
                // On any exit, each COM object that was created is released here. On the 64-bit
                // path all five are still null.
                if (objTable != null)
                {
                    Marshal.FinalReleaseComObject(objTable);
                }
                if (objTables != null)
                {
                    Marshal.FinalReleaseComObject(objTables);
                }
                if (objColumns != null)
                {
                    Marshal.FinalReleaseComObject(objColumns);
                }
                if (objConnection != null)
                {
                    Marshal.FinalReleaseComObject(objConnection);
                }
                if (objADOXcat != null)
                {
                    Marshal.FinalReleaseComObject(objADOXcat);
                }
            }
        }

        /// <summary>
        /// Inserts one row per recipient into RecipientList, then overwrites each grouped field
        /// column across all rows. The table is read positionally: row r and column col supply
        /// values for recipient r and fields[col]. The ColumnIndexes keys name the columns whose
        /// values come from the recipient instead of the table.
        /// </summary>
        public static void FillMDBFile(DataTable table, List<Address> recipientList, List<FieldWrapper> fields, List<FieldWrapper> groupedFields, string exportFilePath, Dictionary<int, SydatiaMappedDataFields> ColumnIndexes)
        {
            // Precondition: there is exactly one table row per recipient, because rows are read by
            // the recipient's index.
            if (table.Rows.Count != recipientList.Count)
            {
                throw new Exception(string.Format("different dimensions (table.Rows.Count={0}, recipientList.Count={1}", table.Rows.Count, recipientList.Count));
            }


            string cols = string.Empty;
            string parameters = string.Empty;
            // Example: fields A (param pA) and B (param pB) give cols "A,B" and parameters
            // "@pA,@pB" once the trailing commas are removed. With no fields, LastIndexOf returns
            // −1 and Remove throws ArgumentOutOfRangeException.
            for (int i = 0; i < fields.Count; i++)
            {
                cols += fields[i].FieldName + ",";
                parameters += '@' + fields[i].ParamName + ",";
            }
            cols = cols.Remove(cols.LastIndexOf(','), 1);
            parameters = parameters.Remove(parameters.LastIndexOf(','), 1);

            // The connection is not in a using block. The finally below is what closes it,
            // including when an insert throws partway through, and rows already inserted remain in
            // the file.
            var connectionString = GetCatalogConnectionString(exportFilePath);
            {
                OleDbConnection conn = new OleDbConnection(connectionString);
                conn.Open();
                try
                {

                    for (int r = 0; r < recipientList.Count; r++)
                    {
                        var recipient = recipientList[r];

                        // The values list is filled with {2}, the parameter names. OleDb binds
                        // parameters by position, so the order they are added in is what counts.
                        OleDbCommand command = new OleDbCommand(string.Format("Insert into {0} ({1}) values({2})", RecipientListTableName, cols, parameters), conn);
                        // Columns of the table are matched to fields by position, so the table
                        // must not have more columns than fields has entries.
                        for (int col = 0; col < table.Columns.Count; col++)
                        {
                            string value = string.Empty;

                            // For a mapped column, the value comes from the recipient through the
                            // mapped data field. Otherwise the table cell is converted to text,
                            // where DBNull becomes an empty string.
                            if (ColumnIndexes.ContainsKey(col))
                            {
                                SydatiaMappedDataFields field;
                                ColumnIndexes.TryGetValue(col, out field);
                                value = recipient.GetWizardSelectedValue(field);
                            }
                            else
                            {
                                value = Convert.ToString(table.Rows[r][col]);
                            }

                            // Null values are stored as empty strings, so no inserted cell is left
                            // null.
                            command.Parameters.Add("@" + fields[col].ParamName, OleDbType.VarChar).Value = value == null ? string.Empty : value;
                        }

                        // After the field parameters, one empty parameter per grouped field is
                        // added under its NativeName.
                        for (int col = 0; col < groupedFields.Count; col++)
                        {
                            command.Parameters.Add("@" + groupedFields[col].NativeName, OleDbType.VarChar).Value = string.Empty;
                        }

                        command.ExecuteNonQuery();
                    }

                    // Each grouped field's column is set to GroupFieldNames, spliced in as a raw
                    // SQL expression. There is no WHERE clause, so every row in the table is
                    // updated.
                    foreach (FieldWrapper f in groupedFields)
                    {
                        string query = string.Format("Update {0} set {1} = {2}", RecipientListTableName, f.FieldName, f.GroupFieldNames);

                        OleDbCommand command = new OleDbCommand(query, conn);
                        command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// A progress-reporting variant driven by the FillMDBFileDataTableSourceParams in
        /// e.DataObj. Every value comes from the recipients, through mapped data fields or the
        /// additional text lines. It performs no grouped-field update.
        /// </summary>
        public static void FillMDBFileFromDataTable(ProgressValueArgs e)
        {
            var args = (FillMDBFileDataTableSourceParams)e.DataObj;

            DataTable table = null;
            // The table only supplies column names and a column count for the loop below. Its rows
            // are never read.
            FillMDBFileDataTableSourceParams.CreateEmptyTable(args.fields, ref table);
            
            var cols = string.Empty;
            var parameters = string.Empty;
            for (int i = 0; i < args.fields.Count; i++)
            {
                cols += args.fields[i].FieldName + ",";
                parameters += '@' + args.fields[i].ParamName + ",";
            }
            cols = cols.Remove(cols.LastIndexOf(','), 1);
            parameters = parameters.Remove(parameters.LastIndexOf(','), 1);

            var connectionString = GetCatalogConnectionString(args.exportFilePath);
            
            {
                OleDbConnection conn = new OleDbConnection(connectionString);
                conn.Open();
                try
                {
                    // The progress maximum is the recipient count and the position starts at 1.
                    // The position advances after each successful insert.
                    e.MaxValue = args.recipientList.Count;
                    e.position = 1;
                    for (int r = 0; r < args.recipientList.Count; r++)
                    {
                        var recipient = args.recipientList[r];
                      
                        var command = new OleDbCommand(string.Format("Insert into {0} ({1}) values({2})", RecipientListTableName, cols, parameters), conn);
                        for (int col = 0; col < table.Columns.Count; col++)
                        {
                            string value = string.Empty;

                            // Find returns the first mapping whose Index equals col, or null when
                            // the column is unmapped.
                            var columnIndex = args.ColumnIndexes.Find(x => x.Index == col);
                            if (columnIndex != null)
                            {
                                value = recipient.GetWizardSelectedValue(columnIndex.Field);
                            }
                            else
                            {
                                // An unmapped column is filled by exact, case-sensitive name
                                // comparison against the additional field names. The checks are
                                // not exclusive, so the last match wins. For example, if
                                // Line3FieldName equals Address1Name, the column gets TextLine3
                                // rather than Line3. A column matching none of the names gets an
                                // empty string.
                                value = string.Empty;
                                
                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Address1Name) == 0)
                                {
                                    value = recipient.Line3;
                                }

                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Line1FieldName) == 0)
                                {
                                    value = recipient.TextLine1.Value;
                                }
                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Line2FieldName) == 0)
                                {
                                    value = recipient.TextLine2.Value;
                                }
                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Line3FieldName) == 0)
                                {
                                    value = recipient.TextLine3.Value;
                                }
                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Line4FieldName) == 0)
                                {
                                    value = recipient.TextLine4.Value;
                                }
                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Line5FieldName) == 0)
                                {
                                    value = recipient.TextLine5.Value;
                                }
                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Line6FieldName) == 0)
                                {
                                    value = recipient.TextLine6.Value;
                                }
                                if (string.CompareOrdinal(table.Columns[col].ColumnName, args.additionalFields.Line7FieldName) == 0)
                                {
                                    value = recipient.TextLine7.Value;
                                }
                            }

                            // As in FillMDBFile, columns line up with args.fields by position, and
                            // parameters bind in the order they are added.
                            command.Parameters.Add("@" + args.fields[col].ParamName, OleDbType.VarChar).Value = value == null ? string.Empty : value;
                        }

                        command.ExecuteNonQuery();
                        e.UpdatePosition();
                        // Cancel is checked only after a row is inserted, so the current row
                        // always completes. Rows inserted before cancelling stay in the file.
                        if (e.Cancel)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        
    }
}
