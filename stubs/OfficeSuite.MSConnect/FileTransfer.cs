// Stand-in for the MSConnect SDK's file transfer contract.
using System.Threading;
using System.Threading.Tasks;

namespace OfficeSuite.MSConnect.FileTransfer
{
    public interface IHttpFileTransfer
    {
        Task UploadFileAsync(string url, string filePath, CancellationToken ct);
        Task DownloadFileAsync(string url, string filePath, CancellationToken ct);
    }
}
