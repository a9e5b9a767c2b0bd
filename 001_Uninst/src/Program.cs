/*
 * Starts msiexec to uninstall one product by its fixed product code.
 */
using System;

namespace Uninst
{
    class Program
    {
        static void Main(string[] args)
        {
            string systemroot = System.Environment.SystemDirectory;
            // Main exits without waiting for msiexec to finish.
            System.Diagnostics.Process.Start(systemroot + "\\msiexec.exe", "/x {55E07046-6AC0-4C60-87A1-E2D3BBAB17F7}");
        }
    }
}
