/*
 * Builds OLE DB connection strings for Access/Jet database files and uses them in two ways:
 * creating an empty database with one table through late-bound ADOX COM calls, and inserting
 * recipient rows described by an XML parameter file. Both paths get their connection string from
 * GetCatalogConnectionString, which always picks the Jet 4.0 builder. The insert path needs a file
 * that already has a table named by RecipientListTableName, such as one made by
 * CreateEmptyMDBFileLateBinding when its table name matches. When creation fails, the exception is
 * tagged with the connection string, the last step reached and every installed OLE DB provider,
 * then rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections;
using System.Windows.Forms;
using DalneBex;
using DalneBex.Model;
using DalneBex.OfficeUtils;

namespace GarviNor
{
    [ComVisible(false)]
    public class AccessUtils
    {
        /// <summary>
        /// True only in a 64-bit process, where IntPtr is eight bytes wide; a 32-bit process gives
        /// four and returns false.
        /// </summary>
        public static bool x64
        {
            get
            {
                return IntPtr.Size == 8;
            }
        }

        /// <summary>
        /// Target table of every insert in FillMDBFileFromDataTable; the field is static and not
        /// readonly, so changing it at run time redirects all later inserts.
        /// </summary>
        public static string RecipientListTableName = "RecipientList";

        /// <summary>
        /// Every caller in this class goes through here, so this one line decides which provider is
        /// used for both creating and filling files.
        /// </summary>
        public static string GetCatalogConnectionString(string filePath)
        {
            return GetCatalogConnectionString4(filePath);
        }

        /// <summary>
        /// Jet OLEDB:Engine Type=5 selects the Jet 4.0 file format, which matters when ADOX
        /// Catalog.Create builds a new file from this string.
        /// </summary>
        public static string GetCatalogConnectionString4(string filePath)
        {
            string conString = string.Empty;
            conString = @"Provider=Microsoft.Jet.OLEDB.4.0;";
            conString += @"Data Source=" + filePath + ";Jet OLEDB:Engine Type=5";
            return conString;
        }

        /// <summary>
        /// The ACE builders differ from the Jet one only in provider version and in leaving out the
        /// engine type.
        /// </summary>
        public static string GetCatalogConnectionString12(string filePath)
        {
            string conString = string.Empty;
            conString = @"Provider=Microsoft.ACE.OLEDB.12.0;";
            conString += @"Data Source=" + filePath + ";";
            return conString;
        }

        public static string GetCatalogConnectionString14(string filePath)
        {
            string conString = string.Empty;
            conString = @"Provider=Microsoft.ACE.OLEDB.14.0;";
            conString += @"Data Source=" + filePath + ";";
            return conString;
        }

        public static string GetCatalogConnectionString15(string filePath)
        {
            string conString = string.Empty;
            conString = @"Provider=Microsoft.ACE.OLEDB.15.0;";
            conString += @"Data Source=" + filePath + ";";
            return conString;
        }

        /// <summary>
        /// Reads the OLE DB root enumerator and adds one Data entry per column of each provider
        /// row, keyed as "Available provider [n] column-name", so the exception shows which
        /// providers this machine offers.
        /// </summary>
        private static void AddAvailableOleDbProviders(Exception err)
        {
            using (OleDbDataReader providers = OleDbEnumerator.GetRootEnumerator())
            {
                // One-based row counter, bumped after each row; because the key also holds the
                // column name, keys stay distinct across rows and columns.
                int i = 1;
                while (providers.Read())
                {
                    for (int j = 0; j < providers.FieldCount; j++)
                    {
                        err.Data.Add(string.Format("Available provider [{0}] {1}", i, providers.GetName(j)), providers.GetValue(j).ToString());
                    }
                    i++;
                }
            }
        }

        public static void FillMDBFileFromDataTable()
        {
            // Parameters come from datatofill.xml in the assembly's directory; the insert
            // statement is built once, and then one row is inserted per recipient, with every
            // value bound as VarChar.
            string fileName = Path.Combine(Utils.AssemblyDirectory, "datatofill.xml");
            FillMDBFileDataTableSourceParams pars = FillMDBFileDataTableSourceParams.GetFromFile(fileName);
            // Empty, so the second loop below adds no columns, and the column list comes only from
            // pars.fields.
            string[] dataToExport = new string[] { };

            DataTable tableToFill = null;

            #region Creating MDB file structure
            // CreateEmptyTable fills tableToFill through ref; its column count drives the per-row
            // loop, and each column index j also indexes pars.fields, so the table must not have
            // more columns than pars.fields has entries.
            FillMDBFileDataTableSourceParams.CreateEmptyTable(pars.fields, ref tableToFill);
            #endregion


            string sqlInsert = string.Empty;
            string sqlInsertParams = string.Empty;

            #region Fill Meta queries =================================================================

            // Example: fields Name (param p0) and City (param p1) give "Name,City," and
            // "@p0,@p1,".
            for (int j = 0; j < pars.fields.Count; j++)
            {
                sqlInsert += pars.fields[j].FieldName + ",";
                sqlInsertParams += '@' + pars.fields[j].ParamName + ",";
            }

            for (int i = 0; i < dataToExport.Length; i++)
            {
                FieldWrapper field = new FieldWrapper(null, dataToExport[i]);
                sqlInsert += field.FieldName + ",";
                sqlInsertParams += '@' + field.ParamName + ",";
            }

            #region remove ',' at the end of string construction

            // Drops only the last comma, giving "Name,City" and "@p0,@p1"; with no fields at all,
            // LastIndexOf returns -1 and Remove throws ArgumentOutOfRangeException.
            sqlInsert = sqlInsert.Remove(sqlInsert.LastIndexOf(','), 1);
            sqlInsertParams = sqlInsertParams.Remove(sqlInsertParams.LastIndexOf(','), 1);

            #endregion
            #endregion

            string connectionString = AccessUtils.GetCatalogConnectionString(pars.exportFilePath);
            // Not in a using block; the finally below closes it, so it is closed even when an
            // insert throws.
            OleDbConnection connection = new OleDbConnection(connectionString);
            connection.Open();
            // There is no transaction, so if an insert fails, rows already inserted for earlier
            // recipients stay in the file.
            try
            {
                for (int i = 0; i < pars.recipientList.Count; i++)
                {
                    Address add = pars.recipientList[i];
                    // A new command is built per recipient, so parameters never carry over between
                    // rows; OLE DB binds parameters by position, not by their @ names, so column
                    // j's value lands in the j-th listed field only while table columns and
                    // pars.fields share the same order.
                    using (OleDbCommand cmd = new OleDbCommand(string.Format("Insert into {0} ({1}) values({2})", RecipientListTableName, sqlInsert, sqlInsertParams), connection))
                    {
                        for (int j = 0; j < tableToFill.Columns.Count; j++)
                        {
                            string val = string.Empty;
                            #region searching value for column

                            // A mapped column gets its value from the address's selected data; an
                            // unmapped column is compared case-sensitively against the configured
                            // extra column names.
                            ColumnIndex columnIndex = pars.ColumnIndexes.Find(x => x.Index == j);
                            if (columnIndex != null)
                            {
                                val = add.GetWizardSelectedValuex32(columnIndex.Field);
                            }
                            else
                            {
                                // Unmapped columns that match no extra name stay empty; these are
                                // separate ifs rather than else-ifs, so if two configured names
                                // coincide, the later match wins.
                                val = string.Empty;

                                //if Address1Name check
                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Address1Name) == 0)
                                {
                                    val = add.Line3;
                                }

                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Line1FieldName) == 0)
                                {
                                    val = add.TextLine1.Value;
                                }
                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Line2FieldName) == 0)
                                {
                                    val = add.TextLine2.Value;
                                }
                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Line3FieldName) == 0)
                                {
                                    val = add.TextLine3.Value;
                                }
                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Line4FieldName) == 0)
                                {
                                    val = add.TextLine4.Value;
                                }
                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Line5FieldName) == 0)
                                {
                                    val = add.TextLine5.Value;
                                }
                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Line6FieldName) == 0)
                                {
                                    val = add.TextLine6.Value;
                                }
                                if (string.CompareOrdinal(tableToFill.Columns[j].ColumnName, pars.additionalFields.Line7FieldName) == 0)
                                {
                                    val = add.TextLine7.Value;
                                }
                            }

                            #endregion
                            // Null and empty both become an empty string, so no DBNull is sent;
                            // the parameter name comes from pars.fields[j], which ties table
                            // column j to field j.
                            cmd.Parameters.Add("@" + pars.fields[j].ParamName, OleDbType.VarChar).Value = string.IsNullOrEmpty(val) ? string.Empty : val;
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Blank Database with table structure
        /// </summary>
        public static void CreateEmptyMDBFileLateBinding(DalneBex.GarviNorArgs garviNorArgs)
        {
            // COM references are held outside the try so the finally block can release whichever
            // ones were obtained before a failure.
            object catalog = null;
            object tables = null;
            object table = null;
            object columns = null;
            object objCon = null;

            // The last stage reached, attached to any exception; for example, a value of 3 means
            // Catalog.Create failed, and 2 means the ADOX catalog could not be instantiated.
            int step = 1;

            try
            {

                #region if file exists - trying to remove it

                // An existing file is removed so Create starts from no file; a delete failure is
                // rethrown into the outer catch and is tagged with step 1.
                if (File.Exists(garviNorArgs.MdbFileName))
                {
                    try
                    {
                        File.Delete(garviNorArgs.MdbFileName);
                    }
                    catch
                    {
                        throw;
                    }
                }

                #endregion

                string ConnectionString = AccessUtils.GetCatalogConnectionString(garviNorArgs.MdbFileName);

                step = 2;
                // If the ADOX.Catalog ProgID is not registered, GetTypeFromProgID returns null and
                // CreateInstance throws, which is reported as step 2.
                catalog = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Catalog"));

                step = 3;
                // Create builds the database file from the connection string and returns its
                // active connection, kept only so it can be released.
                objCon = catalog.GetType().InvokeMember("Create", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, catalog, new Object[] { ConnectionString });

                step = 4;
                table = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Table"));

                step = 5;
                table.GetType().InvokeMember("Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, table, new Object[] { garviNorArgs.TableName });

                step = 6;
                columns = table.GetType().InvokeMember("Columns", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, table, new Object[] { });

                step = 7;
                for (int i = 0; i < garviNorArgs.Fields.Count; i++)
                {
                    // Each field is appended with name, type and defined size, in list order, to
                    // the table's Columns before the table joins the catalog.
                    columns.GetType().InvokeMember("Append", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, columns, new Object[] { garviNorArgs.Fields[i].Name, garviNorArgs.Fields[i].Type, garviNorArgs.Fields[i].Length });
                }

                step = 8;

                step = 9;
                IEnumerable collection = (IEnumerable)columns;
                step = 10;
                // 2 is the ADOX adColNullable attribute, so every appended column accepts nulls.
                foreach (Object column in collection)
                {
                    column.GetType().InvokeMember("Attributes", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, column, new Object[] { 2 });
                }

                step = 11;
                tables = catalog.GetType().InvokeMember("Tables", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, catalog, new Object[] { });

                step = 12;
                // Appending to the catalog's Tables is what writes the table, with all its columns
                // and attributes, into the file.
                tables.GetType().InvokeMember("Append", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, tables, new Object[] { table });

                step = 13;
                // Each object released here is set to null, so the finally block does not release
                // it a second time.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(table);
                table = null;
                step = 14;
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(tables);
                tables = null;
                step = 15;
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(columns);
                columns = null;
                step = 16;
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(objCon);
                objCon = null;
                step = 17;
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(catalog);
                catalog = null;
                step = 18;
            }
            catch (Exception err)
            {
                // Diagnostics are added to the original exception, and a bare throw keeps its type
                // and stack trace.
                err.Data.Add("CreateEmptyMDBFileLateBinding ConnectionString", GetCatalogConnectionString(garviNorArgs.MdbFileName));
                err.Data.Add("CreateEmptyMDBFileLateBinding Step", step);
                AccessUtils.AddAvailableOleDbProviders(err);
                throw;
            }
            finally
            {
                // Only references still non-null are released here; those already released in the
                // try block were set to null.
                if (table != null)
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(table);
                }

                if (tables != null)
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(tables);
                }

                if (columns != null)
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(columns);
                }

                if (objCon != null)
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(objCon);
                }

                if (catalog != null)
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(catalog);
                }
            }
        }
    }
}
