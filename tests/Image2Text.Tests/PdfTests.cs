/*
 * Runs both PDF buttons end to end: WritePdf builds a small PDF by hand with one word a page,
 * StartPdfJob chooses it and waits for Done!, and the tests read the folder named after the PDF
 * beside the program. The working directory is changed for the whole process; the assembly-wide
 * setting in Form1Driver.cs that turns off parallel tests keeps this from reaching other tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Image2Text.Tests
{
    /// <summary>The PDF jobs, run from Image2Text.exe's folder as the README's start command does.</summary>
    public class PdfTests
    {
        /// <summary>
        /// Folder of the assembly that holds Form1.
        /// </summary>
        static readonly string programFolder = Path.GetDirectoryName(typeof(Form1).Assembly.Location);

        [Fact]
        public void PDF2ImageWritesOneImagePerPageBesideTheProgram()
        {
            string pages = StartPdfJob("pdf2image", "uiConvertToImage", "HOUSE", "GARDEN");

            // Pages are named by number from 1, one JPEG each.
            Assert.Equal(new[] { "1.jpg", "2.jpg" }, Array.ConvertAll(Directory.GetFiles(pages), Path.GetFileName));
        }

        [Fact]
        public void ConvertPdfWritesEachPageText()
        {
            string pages = StartPdfJob("convertpdf", "uiConvert", "HOUSE", "GARDEN");

            string first = File.ReadAllText(Path.Combine(pages, "1.txt"));
            Assert.Contains("HOUSE", first);
            // Each page's text file holds only that page's word.
            Assert.DoesNotContain("GARDEN", first);
            Assert.Contains("GARDEN", File.ReadAllText(Path.Combine(pages, "2.txt")));
        }

        /// <summary>Chooses a credential and a PDF of the given pages, presses the button and returns the pages' folder.</summary>
        static string StartPdfJob(string name, string button, params string[] pageWords)
        {
            string folder = Form1Driver.NewFolder();
            string pdf = Path.Combine(folder, name + ".pdf");
            WritePdf(pdf, pageWords);
            string pages = Path.Combine(programFolder, name);
            // A folder left by an earlier run is removed so old files cannot pass the asserts.
            if (Directory.Exists(pages)) Directory.Delete(pages, true);
            Environment.CurrentDirectory = programFolder;
            using (var driver = new Form1Driver())
            {
                driver.Get<TextBox>("uiGoogleDir").Text = Form1Driver.WriteCredential(folder);
                driver.Get<TextBox>("uiPDFFile").Text = pdf;
                driver.Click(button);
                driver.WaitForMessage("Done!");
            }
            return pages;
        }

        /// <summary>Writes a PDF with one line of Helvetica text a page.</summary>
        static void WritePdf(string path, string[] pageWords)
        {
            // Objects are numbered by position from 1: catalog, page tree (filled in once the
            // pages are known) and font. Each word adds a content stream and then its page, so two
            // words give contents 4 and 6 and pages 5 and 7, with Kids [5 0 R 7 0 R].
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            var kids = new List<string>();
            foreach (string word in pageWords)
            {
                // The word goes into a PDF literal string unchanged, so it must hold no
                // parentheses or backslashes.
                string content = "BT /F1 48 Tf 72 600 Td (" + word + ") Tj ET";
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                // With ASCII text, character counts equal byte counts, so these are the byte
                // offsets the xref table needs; the first is 9, the length of the header line.
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            // D10 pads to ten digits, e.g. 9 becomes 0000000009, as each fixed-width xref entry
            // needs.
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            // /Size counts the free entry 0 as well; startxref points at the "xref" keyword.
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }
    }
}
