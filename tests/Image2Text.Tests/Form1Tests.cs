/*
 * Exercises Form1 end to end through Form1Driver: the starting status, each browse button filling
 * its box, closing, converting a folder of images, an unreadable image, and the checks made before
 * a conversion starts. Each test makes its own driver and fresh temporary folders. A test that
 * converts presses the button and then waits until the "Done!" message box has been answered.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Image2Text.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartsReady()
        {
            using (var driver = new Form1Driver())
            {
                Assert.Equal("Ready!", driver.Status);
            }
        }

        [Fact]
        public void BrowseInputFillsInputAndOutput()
        {
            string folder = Form1Driver.NewFolder();
            using (var driver = new Form1Driver())
            {
                // The driver confirms the folder dialog with the path it was opened on, so setting
                // SelectedPath before the click decides what is chosen.
                driver.Get<FolderBrowserDialog>("uiInputDialog").SelectedPath = folder;
                driver.Click("uiBrowseInput");

                // Choosing the input folder fills the output box with the same folder as well.
                Assert.Equal(folder, driver.Get<TextBox>("uiInputDir").Text);
                Assert.Equal(folder, driver.Get<TextBox>("uiOutputDir").Text);
            }
        }

        [Theory]
        [InlineData("uiGoogleDialog", "uiBrowseGoogle", "uiGoogleDir", "credential.json")]
        [InlineData("uiPDFDialog", "uiBrowsePDF", "uiPDFFile", "scan.pdf")]
        [InlineData("uiOutputDialog", "uiBrowseOutput", "uiOutputDir", "")]
        public void BrowseFillsItsBox(string dialog, string button, string box, string file)
        {
            // TrimEnd drops any trailing separator so the expected path compares equal to the
            // box's text.
            string path = Path.Combine(Form1Driver.NewFolder(), file).TrimEnd(Path.DirectorySeparatorChar);
            // Rows naming a file write it first, so the file dialog is confirmed on a file that
            // exists.
            if (file != "") File.WriteAllText(path, "");
            using (var driver = new Form1Driver())
            {
                CommonDialog chooser = driver.Get<CommonDialog>(dialog);
                // File dialogs take the path as FileName, the folder dialog as SelectedPath; any
                // other dialog type fails the cast.
                if (chooser is FileDialog) ((FileDialog)chooser).FileName = path;
                else ((FolderBrowserDialog)chooser).SelectedPath = path;
                driver.Click(button);

                Assert.Equal(path, driver.Get<TextBox>(box).Text);
                // Unlike the input browse, these buttons leave the input box empty.
                Assert.Equal("", driver.Get<TextBox>("uiInputDir").Text);
            }
        }

        [Fact]
        public void CloseEndsTheProgram()
        {
            using (var driver = new Form1Driver())
            {
                driver.Click("uiClose");

                Assert.True(driver.Form.IsDisposed);
            }
        }

        [Fact]
        public void ConvertFolderWritesEachImageAndTheFolderText()
        {
            // The input folder is named "scans" so the combined text file's name can be checked as
            // scans.txt.
            string input = Path.Combine(Form1Driver.NewFolder(), "scans");
            Directory.CreateDirectory(input);
            string output = Form1Driver.NewFolder();
            Form1Driver.DrawWord(Path.Combine(input, "first.png"), "APPLE");
            Form1Driver.DrawWord(Path.Combine(input, "second.jpg"), "RIVER");
            // Its extension differs from ".png" only in case; the asserts below expect it to be
            // skipped, with no text file of its own and its word absent from the combined file.
            Form1Driver.DrawWord(Path.Combine(input, "mixed.Png"), "ZEBRA");
            using (var driver = new Form1Driver())
            {
                // The credential file is written into the output folder and its path put in the
                // box.
                driver.Get<TextBox>("uiGoogleDir").Text = Form1Driver.WriteCredential(output);
                driver.Get<TextBox>("uiInputDir").Text = input;
                driver.Get<TextBox>("uiOutputDir").Text = output;
                driver.Click("uiConvert");
                driver.WaitForMessage("Done!");

                // Each image's text goes to a file named after the image without its extension,
                // e.g. first.png gives first.txt.
                Assert.Contains("APPLE", File.ReadAllText(Path.Combine(output, "first.txt")));
                Assert.Contains("RIVER", File.ReadAllText(Path.Combine(output, "second.txt")));
                Assert.False(File.Exists(Path.Combine(output, "mixed.txt")));
                string all = File.ReadAllText(Path.Combine(output, "scans.txt"));
                // The combined file carries each image's file name as well as its text.
                Assert.Contains("first.png", all);
                Assert.Contains("APPLE", all);
                Assert.Contains("RIVER", all);
                Assert.DoesNotContain("ZEBRA", all);
                // After the job all three buttons are enabled again, the status is back to Ready!
                // and both folder boxes are cleared.
                Assert.True(driver.Get<Button>("uiConvert").Enabled);
                Assert.True(driver.Get<Button>("uiClose").Enabled);
                Assert.True(driver.Get<Button>("uiConvertToImage").Enabled);
                Assert.Equal("Ready!", driver.Status);
                Assert.Equal("", driver.Get<TextBox>("uiInputDir").Text);
                Assert.Equal("", driver.Get<TextBox>("uiOutputDir").Text);
            }
        }

        [Fact]
        public void ConvertShowsAnImageThatCannotBeReadAndEnds()
        {
            string input = Form1Driver.NewFolder();
            // A .png file holding plain text, so reading it as an image fails.
            File.WriteAllText(Path.Combine(input, "broken.png"), "not an image");
            using (var driver = new Form1Driver())
            {
                driver.Get<TextBox>("uiGoogleDir").Text = Form1Driver.WriteCredential(input);
                driver.Get<TextBox>("uiInputDir").Text = input;
                driver.Get<TextBox>("uiOutputDir").Text = input;
                driver.Click("uiConvert");
                driver.WaitForMessage("Done!");

                // The failure shows one error box and the job still ends with Done!, exactly in
                // that order and with nothing else.
                Assert.Equal(new[] { "There is an error while processing, please try again", "Done!" }, driver.Messages);
                Assert.True(driver.Get<Button>("uiConvert").Enabled);
            }
        }

        /// <summary>
        /// Each row fills every field before the one that fails: no credential, then no input
        /// folder, then an output folder that does not exist. The output box always names a missing
        /// folder, so only the earlier checks differ between rows.
        /// </summary>
        [Theory]
        [InlineData(false, false, "Make sure google credential file exists")]
        [InlineData(true, false, "Make sure selected input directory exists or provided PDF file is available")]
        [InlineData(true, true, "Make sure selected output directory exists")]
        public void ConvertChecksBeforeStarting(bool credential, bool input, string message)
        {
            string folder = Form1Driver.NewFolder();
            using (var driver = new Form1Driver())
            {
                if (credential) driver.Get<TextBox>("uiGoogleDir").Text = Form1Driver.WriteCredential(folder);
                if (input) driver.Get<TextBox>("uiInputDir").Text = folder;
                driver.Get<TextBox>("uiOutputDir").Text = Path.Combine(folder, "missing");
                driver.Click("uiConvert");
                driver.WaitForMessage(message);

                // A single message: the check stops the job before any work, leaving the button
                // enabled and the status Ready!.
                Assert.Single(driver.Messages);
                Assert.True(driver.Get<Button>("uiConvert").Enabled);
                Assert.Equal("Ready!", driver.Status);
            }
        }
    }
}
