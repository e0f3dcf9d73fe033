using System;
using System.IO;

namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// A file sent as a multipart form part.
    /// </summary>
    public class FileParameter
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public Stream Content { get; set; }
    }
}
