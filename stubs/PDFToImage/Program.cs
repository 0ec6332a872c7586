// Stand-in for PDFToImage.exe, the PDFToImage command of Apache PDFBox's command-line tools,
// which NuGet does not serve. It hands its arguments to Debian's PDFBox tools
// (package libpdfbox2-java, run by a JRE such as default-jre-headless) and waits for them.
// Backslashes, path separators to the Windows program, are passed on as slashes.
using System.Diagnostics;
using System.Linq;

namespace PDFToImage
{
    static class Program
    {
        const string ClassPath = "/usr/share/java/pdfbox2-tools.jar:/usr/share/java/pdfbox2.jar:/usr/share/java/fontbox2.jar:/usr/share/java/commons-logging.jar";

        static int Main(string[] args)
        {
            string arguments = string.Join(" ", args.Select(a => "\"" + a.Replace('\\', '/').Replace("\"", "\\\"") + "\""));
            var start = new ProcessStartInfo("java", "-cp " + ClassPath + " org.apache.pdfbox.tools.PDFBox " + arguments)
            {
                UseShellExecute = false,
            };
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
