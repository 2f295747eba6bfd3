using System.IO;
using DalneBex.Tests.Helpers;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// GarviNor.exe reads the arguments file the add-in writes beside it, and ends with exit code 1
    /// when a job fails.
    /// </summary>
    public class GarviNorTests
    {
        [Fact]
        public void CreateReadsTheArgumentsFileAndEndsQuietlyWithoutIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dalnebex-garvinor");
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Desktop.BuildDirectory, "GarviNor.exe"), Path.Combine(dir, "GarviNor.exe"));

            // No arguments file: nothing to create.
            Assert.Equal(0, Desktop.RunProgram(dir, "GarviNor.exe", "create"));

            // The add-in's arguments name a stale database, which GarviNor deletes before it
            // builds the new one through ADOX (which Mono cannot reach, so it fails there).
            string mdb = Path.Combine(dir, "recipients.mdb");
            File.WriteAllText(mdb, "stale");
            GarviNorArgs args = new GarviNorArgs();
            args.MdbFileName = mdb;
            args.TableName = "RecipientList";
            args.Fields.Add(new GarviNorArgsField("Name", 202, 255));
            args.SaveToFile(Path.Combine(dir, GarviNorArgs.FileName), true);

            Assert.Equal(1, Desktop.RunProgram(dir, "GarviNor.exe", "create"));
            Assert.False(File.Exists(mdb));
        }

        [Fact]
        public void FillWithoutTheSavedDataEndsWithAFailureCode()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dalnebex-garvinor-fill");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Desktop.BuildDirectory, "GarviNor.exe"), Path.Combine(dir, "GarviNor.exe"), true);
            File.Delete(Path.Combine(dir, "datatofill.xml"));

            Assert.Equal(1, Desktop.RunProgram(dir, "GarviNor.exe", "fill"));
        }
    }
}
