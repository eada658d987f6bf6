/*
 * Tests run the built COConfigUnzip.dll as a child dotnet process inside a new temporary folder,
 * then check its exit code and whether uzCOConfig.bin appeared there. Each test makes its own
 * folder, so the tests share no state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace COConfigUnzip {
    public class ProgramTests {
        static int Run(string folder, params string[] args) {
            // The working directory is the test folder, which is where the assertions look for
            // uzCOConfig.bin.
            var info = new ProcessStartInfo("dotnet") { WorkingDirectory = folder };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "COConfigUnzip.dll"));
            foreach (var arg in args) {
                info.ArgumentList.Add(arg);
            }
            using var process = Process.Start(info);
            // Waits with no timeout, so a hung program stalls the test.
            process.WaitForExit();
            return process.ExitCode;
        }

        [Fact]
        public void UnzipCopiesConfig() {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string zip = Path.Combine(folder, "archive.zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create)) {
                using (var stream = archive.CreateEntry("Data/CO_CONFIG.BIN").Open()) {
                    stream.Write(new byte[] { 1, 2, 3 });
                }
                // An empty second entry sits beside the config entry.
                archive.CreateEntry("other.txt");
            }
            Assert.Equal(0, Run(folder, "-unzip", zip));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "uzCOConfig.bin")));
        }

        [Fact]
        public void WithoutUnzipReturnsOne() {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // Passes no arguments, so -unzip is absent.
            Assert.Equal(1, Run(folder));
            Assert.False(File.Exists(Path.Combine(folder, "uzCOConfig.bin")));
        }
    }
}
