using System;
using System.Collections.Generic;
using System.IO;
using CrossCutting.Interfaces;

namespace CrossCutting.Services
{
    /// <summary>
    /// Maps a file name to its MIME type by its extension, for the image parts that are uploaded
    /// to the server; an unknown extension is sent as plain bytes.
    /// </summary>
    public class MimeTypeService : IMimeTypeService
    {
        private const string DefaultMimeType = "application/octet-stream";

        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".png", "image/png" },
            { ".gif", "image/gif" },
            { ".bmp", "image/bmp" },
            { ".webp", "image/webp" },
            { ".heic", "image/heic" },
            { ".pdf", "application/pdf" },
            { ".zip", "application/zip" },
        };

        public string GetMimeType(string fileName)
        {
            var extension = Path.GetExtension(fileName ?? string.Empty);
            return MimeTypes.TryGetValue(extension, out var mimeType) ? mimeType : DefaultMimeType;
        }
    }
}
