// Stand-in for the MSConnect SDK's HTTP file transfer: it copies files to and from the file URIs that
// StandInTranslationServer hands out.
using OfficeSuite.MSConnect.FileTransfer;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace OfficeSuite.MSConnect.StandIn
{
    public class StandInFileTransfer : IHttpFileTransfer
    {
        public Task UploadFileAsync(string url, string filePath, CancellationToken ct)
        {
            return CopyAsync(filePath, new Uri(url).LocalPath, ct);
        }

        public Task DownloadFileAsync(string url, string filePath, CancellationToken ct)
        {
            return CopyAsync(new Uri(url).LocalPath, filePath, ct);
        }

        private static async Task CopyAsync(string sourcePath, string targetPath, CancellationToken ct)
        {
            using var source = File.OpenRead(sourcePath);
            using var target = File.Create(targetPath);
            await source.CopyToAsync(target, ct);
        }
    }
}
