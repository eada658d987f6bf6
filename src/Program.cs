/*
 * Unpacks the zip archive named by the argument after "-unzip" into a random temporary folder,
 * copies the matching config file to uzCOConfig.bin in the working directory, then deletes the
 * folder; returns 0 then, or 1 when the flag is absent.
 */
using System;
using System.IO;
using System.Linq;


namespace COConfigUnzip {
    class Program {
        static int Main(string[] args) {
            if (Environment.GetCommandLineArgs().Contains("-unzip")){
                // The archive path is the command-line argument right after "-unzip".
                string zipfile = Environment.GetCommandLineArgs()[Array.IndexOf(Environment.GetCommandLineArgs(), "-unzip") + 1];

                string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(tempFolder);

                System.IO.Compression.ZipFile.ExtractToDirectory(zipfile, tempFolder);

                string config_file_path = "";
                foreach (var file in Directory.GetFiles(tempFolder, "*", SearchOption.AllDirectories)){
                    // Case-insensitive suffix match, so a name like "my_co_config.bin" also
                    // counts; a later match replaces an earlier one.
                    if (file.ToLower().EndsWith("co_config.bin")){
                        config_file_path = file;
                    }
                }

                File.Copy(config_file_path, "./uzCOConfig.bin", overwrite: true);
                // Recursive delete removes the extracted tree.
                Directory.Delete(tempFolder, true);


                return 0;
            }
            return 1;
        }
    }
}
