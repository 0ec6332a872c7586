/*
 * Extracts text from images with Google Cloud Vision OCR and writes one .txt per image plus one
 * combined .txt for the whole folder; a PDF can first be split into page images by running an
 * external PDFToImage.exe. Button handlers check the inputs, disable the action buttons and start
 * a background thread running convert or convertToImage. Either worker raises onCompleted when it
 * ends, and the handler for that event re-enables the buttons and clears the paths. Because that
 * handler runs on the worker thread, every control change goes through ControlInvokeRequired,
 * which moves the work onto the UI thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Google.Cloud.Vision.V1;
using Google.Protobuf.Collections;
using Google.Api.Gax;
using System.Threading;
using Grpc.Core;
using Google.Apis.Auth.OAuth2;
using Grpc.Auth;
using Google.Api.Gax.Grpc;
using System.Reflection;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

namespace Image2Text
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Completion callback signature; the workers pass the form itself as source.
        /// </summary>
        public delegate void MyEvent(Object source);
        /// <summary>
        /// Subscribed in Form1_Load and raised on the worker thread, so subscribers must not touch
        /// controls directly.
        /// </summary>
        public event MyEvent onCompleted;
        /// <summary>
        /// Upper bound on concurrent Vision requests in convert's Parallel.For.
        /// </summary>
        int maxThreads = 10;
        unsafe class FileRead
        {
            const uint GENERIC_READ     = 0x80000000;
            public const uint FILE_FLAG_NO_BUFFERING = 0x20000000;
            const uint OPEN_EXISTING    = 3;
            
            IntPtr handle;

            [DllImport("kernel32", SetLastError = true)]
            static extern IntPtr CreateFile(
                string filename,
                uint desiredAccess,
                uint shareMode,
                uint attributes,
                uint creationDisposition,
                uint flagsAndAttributes,
                uint templateFile);

            [DllImport("kernel32", SetLastError = true)]
            static extern unsafe bool ReadFile(
                IntPtr hFile, void* lpBuffer,
                int nBytesToRead, 
                int* nBytesRead,
                int overlapped);
            
            public FileRead(string filename)
            {
                handle = CreateFile(filename,GENERIC_READ,0,0,OPEN_EXISTING,FILE_FLAG_NO_BUFFERING,0);
            }
            
            public int Read(byte[] buffer, long count)
            {
                int bytesread = 0;
                
                fixed (byte* bufPtr = buffer)
                {
                    ReadFile(handle, bufPtr, (int)count, &bytesread, 0);
                }
                
                return bytesread;
            }
            
        }
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Picking an input folder also sets the output folder to the same path; Browse Output
        /// afterwards overrides it.
        /// </summary>
        private void uiBrowseInput_Click(object sender, EventArgs e)
        {
            if (uiInputDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                uiInputDir.Text = uiInputDialog.SelectedPath;
                uiOutputDir.Text = uiInputDialog.SelectedPath;
            }
        }

        private void uiBrowseOutput_Click(object sender, EventArgs e)
        {
            if (uiOutputDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                uiOutputDir.Text = uiOutputDialog.SelectedPath;
            }
        }
        /// <summary>
        /// Returns true after running a on the control's UI thread through the blocking Invoke, and
        /// false when already on that thread so the caller does the work itself. The helpers below
        /// pass a lambda that calls themselves again, and that second call sees InvokeRequired
        /// false and performs the change.
        /// </summary>
        public bool ControlInvokeRequired(Control c, Action a)
        {
            if (c.InvokeRequired) c.Invoke(new MethodInvoker(delegate { a(); }));
            else return false;

            return true;
        }
        public void EnableDisable(Control ctrl, bool val)
        {
            if (ControlInvokeRequired(ctrl, () => EnableDisable(ctrl, val))) return;
            ctrl.Enabled = val;
        }
        public void ClearText(Control ctrl)
        {
            if (ControlInvokeRequired(ctrl, () => ClearText(ctrl))) return;
            ctrl.Text = "";
        }
        /// <summary>
        /// ctrl only selects the thread to marshal to; the text always goes to uiStatuslbl. A
        /// ToolStripStatusLabel is not a Control, so callers pass its status strip instead.
        /// </summary>
        public void UpdateText(Control ctrl, string val)
        {
            if (ControlInvokeRequired(ctrl, () => UpdateText(ctrl, val))) return;
            uiStatuslbl.Text = val;
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            onCompleted += new MyEvent(Form1_onCompleted);
            uiStatuslbl.Text = "Ready!";
        }

        /// <summary>
        /// Runs on the worker thread that raised the event and restores the idle state. It also
        /// runs after a failed run, so "Done!" follows the error message in that case.
        /// </summary>
        void Form1_onCompleted(object source)
        {
            EnableDisable(uiConvert, true);
            EnableDisable(uiClose, true);
            EnableDisable(uiConvertToImage, true);
            UpdateText(uiStatuslbl.GetCurrentParent(), "Ready!");
            ClearText(uiInputDir);
            ClearText(uiOutputDir);
            ClearText(uiPDFFile);
            
            MessageBox.Show("Done!");
        }

        /// <summary>
        /// The credential file must exist. If the input folder is missing, an existing PDF is
        /// accepted in its place and the output folder is not checked. If the input folder exists,
        /// the output folder must exist too. Example: empty input folder plus a valid PDF passes.
        /// </summary>
        private void uiConvert_Click(object sender, EventArgs e)
        {

            //check google dir
            if (uiGoogleDir.Text != null && !File.Exists(uiGoogleDir.Text))
            {
                MessageBox.Show("Make sure google credential file exists");
                uiBrowseGoogle.Focus();
                return;
            }
            else
            {
                if (uiInputDir.Text != null && !Directory.Exists(uiInputDir.Text))
                {
                    if (uiPDFFile.Text != null && !File.Exists(uiPDFFile.Text))
                    {
                        MessageBox.Show("Make sure selected input directory exists or provided PDF file is available");
                        uiBrowseInput.Focus();
                        return;
                    }
                }
                else
                {
                    if (uiOutputDir.Text != null && !Directory.Exists(uiOutputDir.Text))
                    {
                        MessageBox.Show("Make sure selected output directory exists");
                        uiBrowseOutput.Focus();
                        return;
                    }
                }

            }
            // Keeps a second run from starting; only onCompleted turns these back on.
            uiConvert.Enabled = false;
            uiClose.Enabled = false;
            uiConvertToImage.Enabled = false;
            uiStatuslbl.Text = "Please wait...";
            try
            {
                // The catch covers only a failure to start the thread; exceptions inside convert
                // are handled there.
                ThreadStart ts = new ThreadStart(convert);
                Thread th = new Thread(ts);
                th.Start();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("There is an error while processing, please try again");
            }

        }

        /// <summary>
        /// Runs the converter synchronously, blocking the worker thread until the process exits, so
        /// the caller can read the page images right after it returns.
        /// </summary>
        void PDFToImage(string filename, string directory)
        {
            ProcessStartInfo proc = new ProcessStartInfo();

            proc.UseShellExecute = false;
            proc.CreateNoWindow = true;
            proc.WindowStyle = ProcessWindowStyle.Hidden;
            proc.RedirectStandardError = false;
            proc.RedirectStandardOutput = false;
            proc.FileName = "PDFToImage.exe";
            proc.WindowStyle = ProcessWindowStyle.Hidden;
            // The prefix is the created folder's full path, so pages land there whatever the
            // working directory is.
            proc.Arguments = "PDFToImage -time -outputPrefix \"" + directory + "/\"" + " \"" + filename + "\"";
            // A start failure is shown; the folder then stays empty and the run ends without
            // output.
            try
            {
                using (var exeProcess = Process.Start(proc))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {
                MessageBox.Show("There is an error while processing, please try again");
            }
        }

        /// <summary>
        /// Only splits the PDF into images, with no OCR. Example: C:\docs\report.pdf produces pages
        /// in &lt;executable folder&gt;\report. If the PDF path does not exist, it just signals
        /// completion.
        /// </summary>
        void convertToImage()
        {
            if (File.Exists(uiPDFFile.Text))
            {
                FileInfo f = new FileInfo(uiPDFFile.Text);
                string inputDir = Path.GetFileNameWithoutExtension(f.Name);

                string outputDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + inputDir;

                // An existing folder with that name is reused, so earlier pages stay beside the
                // new ones.
                if (!Directory.Exists(outputDir)) Directory.CreateDirectory(outputDir);

                PDFToImage(f.FullName, outputDir);
            }
            if (onCompleted != null) onCompleted(this);
            return;
        }
        /// <summary>
        /// Worker for Convert: optional PDF split, then parallel OCR, per-image and combined text
        /// files, then the completion event.
        /// </summary>
        void convert()
        {
            string input = uiInputDir.Text;
            string outDir = uiOutputDir.Text;
            // A PDF takes precedence over a chosen input folder: the page-image folder becomes
            // both input and output.
            if (File.Exists(uiPDFFile.Text))
            {
                FileInfo f = new FileInfo(uiPDFFile.Text);
                string inputDir = Path.GetFileNameWithoutExtension(f.Name);
                
                string outputDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + inputDir;

                if (!Directory.Exists(outputDir)) Directory.CreateDirectory(outputDir);

                PDFToImage(f.FullName, outputDir);
                input = outputDir;
                outDir = outputDir;
            }

            // Each extension appears in lower and upper case.
            string[] filters = new string[] { ".jpg", ".jpeg", ".tiff", ".bmp", ".png", ".JPG", ".TIFF", ".BMP", ".PNG", ".JPEG" };
            DirectoryInfo di = new DirectoryInfo(input);
            // The combined file is named after the input folder's last segment, e.g. input
            // C:\scans\batch1 with output D:\out gives D:\out\batch1.txt.
            string dr = di.Name;

            var files = DirExt.GetFilesByExtensions(di, filters);

            String OutPutPath =  outDir + "\\" + dr + ".txt";
            StringBuilder allText = new StringBuilder();

            // One credential and one channel serve every parallel request. A failure is shown, the
            // channel is shut down, and the completion event is raised all the same.
            Channel channel = null;
            try
            {
                var googleCredential = GoogleCredential.FromFile(uiGoogleDir.Text).CreateScoped(ImageAnnotatorClient.DefaultScopes);
                channel = new Channel(ImageAnnotatorClient.DefaultEndpoint.ToString(), googleCredential.ToChannelCredentials());

                // The return still runs the finally block that shuts the channel, and it skips the
                // event at the end, so the event fires once.
                if (files.Length == 0)
                {
                    if (onCompleted != null) onCompleted(this);
                    return;
                }
                // Blocks until every image is done; a failure in any iteration is rethrown as
                // AggregateException.
                Parallel.For(0, files.Length, new ParallelOptions{ MaxDegreeOfParallelism = maxThreads } , index => 
                {
                    var imageFile = new FileInfo(files[index]);

                    var image = Google.Cloud.Vision.V1.Image.FromFile(imageFile.FullName);

                    // A new client per image, all sharing the one channel; document text detection
                    // returns the page's full text.
                    TextAnnotation text = ImageAnnotatorClient.Create(channel).DetectDocumentText(image);

                    string block = imageFile.Name + "\r\n=================================\r\n" + text.Text + "\r\n=================================\r\n";
                    // Per-image output uses the image's base name, e.g. page1.png gives page1.txt
                    // in outDir.
                    File.WriteAllText(outDir + "\\" + Path.GetFileNameWithoutExtension(imageFile.Name) + ".txt",

                    block);
                    // StringBuilder is not thread-safe, so appends are serialized; blocks appear
                    // in completion order, not file order.
                    lock (allText) allText.Append(block);

                }
                 );
                // Reached only when every image succeeded; after a failure, per-image files
                // already written remain but no combined file is written.
                File.WriteAllText(OutPutPath, allText.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("There is an error while processing, please try again");
            }
            finally
            {
                // Blocks the worker until the channel has shut down, before completion is
                // signalled.
                if (channel != null) channel.ShutdownAsync().Wait();
            }
            // Raised after success and after a caught failure alike, so the buttons always come
            // back.
            if (onCompleted != null) onCompleted(this); //send event notification of completion
        }

        private void uiClose_Click(object sender, EventArgs e)
        {
            // Disabled during a run, so it cannot exit mid-conversion.
            Application.Exit();
        }

        private void uiBrowseGoogle_Click(object sender, EventArgs e)
        {
            if (uiGoogleDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                uiGoogleDir.Text = uiGoogleDialog.FileName;
            }
        }

        private void uiBrowsePDF_Click(object sender, EventArgs e)
        {
            if (uiPDFDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                uiPDFFile.Text = uiPDFDialog.FileName;
            }
        }

        /// <summary>
        /// Starts the PDF-only worker without the checks Convert does; a missing PDF simply
        /// completes.
        /// </summary>
        private void uiConvertToImage_Click(object sender, EventArgs e)
        {

                uiConvert.Enabled = false;
                uiClose.Enabled = false;
                uiConvertToImage.Enabled = false;
                uiStatuslbl.Text = "Please wait...";
                try
                {
                    ThreadStart ts = new ThreadStart(convertToImage);
                    Thread th = new Thread(ts);
                    th.Start();

                }
                catch (Exception ex)
                {
                    MessageBox.Show("There is an error while processing, please try again");
                }

            }
        
        }
}
