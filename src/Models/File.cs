/*
 * Wraps reorganized text for download as a plain-text file with a fixed name and content type.
 */
using System.Text;

namespace TechnicalTest.Models
{
    public class File
    {
        public string FileName { get; } = "Test result";

        public string ContentType { get; } = "text/plain";

        public string Content { get; set; }

        public File(string text)
        {
            Content = text;
        }

        public byte[] GetContentAsBytes()
        {
            // Null or empty content yields null, not an empty byte array.
            if (string.IsNullOrEmpty(Content))
            {
                return null;
            }

            return Encoding.UTF8.GetBytes(Content);
        }
    }
}
