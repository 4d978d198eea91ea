/*
 * Looks in the folder of the running assembly for a file named ENCRIPTACION.BAT, in any letter
 * case, runs it and waits for it to end. Its exit code becomes this program's exit code. If no
 * file matches, or an exception is thrown, the program returns whatever retorno holds at that
 * point.
 */
using System;

namespace EncripterCall
{
    class Program
    {
        private static int Main(string[] args) 
        {

            System.Diagnostics.Process process = null;
            int retorno = 0;
            string FilesPath = "";
            string[] Files = null;

            try
            {
                string localPath = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                // Cuts the assembly path at its last directory separator to get its folder, so it works with Unix as well as
                // Windows-style separators.
                FilesPath = localPath.Substring(0, localPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                Files = System.IO.Directory.GetFiles(FilesPath);

                foreach (string File in Files)
                {
                    // Splits the full path on either slash kind and takes the last piece as the
                    // name, e.g. "C:\app\x.bat" gives 3 pieces, Count 2, name "x.bat".
                    string[] CountFiles = System.Text.RegularExpressions.Regex.Split(File, @"[\\/]");
                    int Count = CountFiles.Length-1;
                    string Filename = System.Text.RegularExpressions.Regex.Split(File, @"[\\/]")[Count];
                    if (@"ENCRIPTACION.BAT".Equals(Filename, StringComparison.InvariantCultureIgnoreCase))
                    {
                        process = System.Diagnostics.Process.Start(File);
                        process.WaitForExit();
                        Console.WriteLine("Termino el proceso");
                        while (!process.HasExited) System.Threading.Thread.Sleep(100);
                        // When several names match, which a case-sensitive file system allows, the
                        // last one run decides the exit code.
                        retorno = process.ExitCode;
                    }
                }
            }
            catch (Exception)
            {
            }
            return retorno;
        }
    }
}
