using System;
using System.IO;
using DalneBex.OfficeUtils;

namespace GarviNor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The first argument "fill" fills the database from saved data. Any other argument, or
            // none, creates an empty database from the config file in the assembly directory. A
            // failure of either ends the process with exit code 1.
            if (args.Length > 0 && args[0] == "fill")
            {
                try
                {
                    AccessUtils.FillMDBFileFromDataTable();
                }
                catch (Exception)
                {
                    Environment.ExitCode = 1;
                }
            }
            else
            {
                string configPath = Path.Combine(Utils.AssemblyDirectory, DalneBex.GarviNorArgs.FileName);

                // Without the config file there is nothing to create, so the process just ends.
                if (!File.Exists(configPath))
                {
                    return;
                }

                DalneBex.GarviNorArgs arg = DalneBex.GarviNorArgs.GetFromFile(configPath);

                try
                {
                    AccessUtils.CreateEmptyMDBFileLateBinding(arg);
                }

                catch (Exception)
                {
                    Environment.ExitCode = 1;
                }
            }
        }
    }
}
