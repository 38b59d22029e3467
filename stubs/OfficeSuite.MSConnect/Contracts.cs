// Stand-in for the MSConnect SDK's contracts: only the members that QuareFen.Translation calls.
using OfficeSuite.MSConnect.Data.Translation;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace OfficeSuite.MSConnect.Contracts
{
    public interface ITranslation
    {
        Task<DocumentTranslationResponse> CreateDocumentRequest(DocumentTranslationRequest request, CancellationToken ct);
        Task<DocumentTranslationResponse> CreateDocumentRequest(string account, string token, DocumentTranslationRequest request, CancellationToken ct);
        Task<DocumentTranslationResponse> GetStatus(string taskId, CancellationToken ct);
        Task<DocumentTranslationResponse> GetStatus(string account, string token, string taskId, CancellationToken ct);
        Task<DocumentTranslationResponse> FileUploaded(string taskId, CancellationToken ct);
        Task<DocumentTranslationResponse> FileUploaded(string account, string token, string taskId, CancellationToken ct);
        Task<TextTranslationResponse> TranslateText(string account, string token, TextTranslationRequest request, CancellationToken ct);
        Task<IDictionary<string, string>> ListDocumentTargetLanguages(string sourceExtension, CancellationToken ct);
        Task<IDictionary<string, string>> ListDocumentTargetLanguages(string account, string token, string sourceExtension, CancellationToken ct);
        Task<IDictionary<string, string>> ListTextTargetLanguages(CancellationToken ct);
        Task<IDictionary<string, int>> GetTranslateTextLimit(CancellationToken ct);
    }
}
