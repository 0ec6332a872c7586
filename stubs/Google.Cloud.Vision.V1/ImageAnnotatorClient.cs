// Stand-in for the Google.Cloud.Vision.V1 client library, which NuGet does not serve here.
// It holds only the members Image2Text calls. No request leaves the machine: the text of an
// image is read by Debian's tesseract (packages tesseract-ocr, tesseract-ocr-eng).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Grpc.Core;

namespace Google.Cloud.Vision.V1
{
    /// <summary>An image to be read, held as its file's bytes.</summary>
    public sealed class Image
    {
        internal byte[] Content { get; private set; }

        public static Image FromFile(string path)
        {
            return new Image { Content = File.ReadAllBytes(path) };
        }
    }

    /// <summary>The text found in an image.</summary>
    public sealed class TextAnnotation
    {
        public string Text { get; set; }
    }

    public sealed class ImageAnnotatorClient
    {
        public static IReadOnlyList<string> DefaultScopes { get; } = new[] { "https://www.googleapis.com/auth/cloud-platform" };

        public static string DefaultEndpoint { get; } = "vision.googleapis.com:443";

        /// <summary>The channel is accepted as the real client takes it; nothing is sent over it.</summary>
        public static ImageAnnotatorClient Create(Channel channel)
        {
            return new ImageAnnotatorClient();
        }

        /// <summary>Reads the image's text with tesseract; throws when tesseract fails.</summary>
        public TextAnnotation DetectDocumentText(Image image)
        {
            var start = new ProcessStartInfo("tesseract", "stdin stdout")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.BaseStream.Write(image.Content, 0, image.Content.Length);
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("tesseract failed: " + error.Result);
                }
                return new TextAnnotation { Text = output.Result };
            }
        }
    }
}
