// Stand-in for the MSConnect translation server, which can't be had here: it answers in-process and keeps its
// document tasks in memory, each in a folder of its own under the temp folder. Machine translation can't be had
// either, so a text comes back marked with the target code ("Hello" to "de" gives "[de] Hello"); all else is
// computed from what it is sent.
using OfficeSuite.MSConnect.Contracts;
using OfficeSuite.MSConnect.Data.Translation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace OfficeSuite.MSConnect.StandIn
{
    public class StandInTranslationServer : ITranslation
    {
        private const string DocumentExtension = "txt";
        private const int StatusPollIntervalMs = 20;

        private static readonly IReadOnlyDictionary<string, string> Languages = new Dictionary<string, string>
        {
            ["de"] = "German",
            ["en"] = "English",
            ["es"] = "Spanish",
            ["fr"] = "French",
            ["it"] = "Italian"
        };

        private readonly int? textLimit;
        private readonly ConcurrentDictionary<string, (DocumentTranslationRequest Request, DocumentTranslationResponse Response)> tasks = new();

        public StandInTranslationServer(int? textLimit = null)
        {
            this.textLimit = textLimit;
        }

        public Task<IDictionary<string, int>> GetTranslateTextLimit(CancellationToken ct)
        {
            IDictionary<string, int> limits = new Dictionary<string, int>();
            if (textLimit.HasValue)
            {
                limits["limit"] = textLimit.Value;
            }

            return Task.FromResult(limits);
        }

        public Task<IDictionary<string, string>> ListTextTargetLanguages(CancellationToken ct)
        {
            return Task.FromResult<IDictionary<string, string>>(new Dictionary<string, string>(Languages));
        }

        public Task<IDictionary<string, string>> ListDocumentTargetLanguages(string sourceExtension, CancellationToken ct)
        {
            return Task.FromResult<IDictionary<string, string>>(IsDocumentExtension(sourceExtension)
                ? new Dictionary<string, string>(Languages)
                : new Dictionary<string, string>());
        }

        public Task<IDictionary<string, string>> ListDocumentTargetLanguages(string account, string token, string sourceExtension, CancellationToken ct)
        {
            return ListDocumentTargetLanguages(sourceExtension, ct);
        }

        public Task<TextTranslationResponse> TranslateText(string account, string token, TextTranslationRequest request, CancellationToken ct)
        {
            var response = new TextTranslationResponse();
            var length = request.Text.Sum(text => text.Length);
            if (!IsLanguage(request.TargetLang))
            {
                (response.Error, response.ErrorText) = UnsupportedLanguage(request.TargetLang);
            }
            else if (length > textLimit)
            {
                response.Error = TranslationError.TextLimitExceeded;
                response.ErrorText = $"The texts are {length} characters long; the limit is {textLimit}.";
            }
            else
            {
                response.Text = request.Text.Select(text => Translate(text, request.TargetLang)).ToList();
            }

            return Task.FromResult(response);
        }

        public Task<DocumentTranslationResponse> CreateDocumentRequest(DocumentTranslationRequest request, CancellationToken ct)
        {
            var response = new DocumentTranslationResponse { TaskId = Guid.NewGuid().ToString("N"), Status = FileTranslateStatus.Created };
            if (!IsDocumentExtension(request.SrcExt))
            {
                response.Status = FileTranslateStatus.Error;
                response.Error = TranslationError.UnsupportedFileType;
                response.ErrorText = $"Documents of type '{request.SrcExt}' can't be translated.";
            }
            else if (!IsLanguage(request.TargetLang))
            {
                response.Status = FileTranslateStatus.Error;
                (response.Error, response.ErrorText) = UnsupportedLanguage(request.TargetLang);
            }

            return Answer(request, response);
        }

        public Task<DocumentTranslationResponse> CreateDocumentRequest(string account, string token, DocumentTranslationRequest request, CancellationToken ct)
        {
            return CreateDocumentRequest(request, ct);
        }

        public Task<DocumentTranslationResponse> GetStatus(string taskId, CancellationToken ct)
        {
            var (request, response) = tasks[taskId];
            var folder = Path.Combine(Path.GetTempPath(), "MSConnect", taskId);
            var sourceFile = Path.Combine(folder, "source." + request.SrcExt);
            switch (response.Status)
            {
                case FileTranslateStatus.Created:
                    Directory.CreateDirectory(folder);
                    return Answer(request, new DocumentTranslationResponse
                    {
                        TaskId = taskId,
                        Status = FileTranslateStatus.WaitingForUpload,
                        UploadUrl = new Uri(sourceFile).AbsoluteUri
                    });
                case FileTranslateStatus.Translating:
                    var targetFile = Path.Combine(folder, request.TargetFileName);
                    File.WriteAllLines(targetFile, File.ReadLines(sourceFile).Select(line => Translate(line, request.TargetLang)));
                    return Answer(request, new DocumentTranslationResponse
                    {
                        TaskId = taskId,
                        Status = FileTranslateStatus.Done,
                        DownloadUrl = new Uri(targetFile).AbsoluteUri,
                        CharacterCharged = File.ReadAllText(sourceFile).Length
                    });
                default:
                    return Task.FromResult(response);
            }
        }

        public Task<DocumentTranslationResponse> GetStatus(string account, string token, string taskId, CancellationToken ct)
        {
            return GetStatus(taskId, ct);
        }

        public Task<DocumentTranslationResponse> FileUploaded(string taskId, CancellationToken ct)
        {
            var (request, response) = tasks[taskId];
            return response.Status == FileTranslateStatus.WaitingForUpload
                ? Answer(request, new DocumentTranslationResponse { TaskId = taskId, Status = FileTranslateStatus.Translating })
                : Task.FromResult(response);
        }

        public Task<DocumentTranslationResponse> FileUploaded(string account, string token, string taskId, CancellationToken ct)
        {
            return FileUploaded(taskId, ct);
        }

        private Task<DocumentTranslationResponse> Answer(DocumentTranslationRequest request, DocumentTranslationResponse response)
        {
            response.StatusPollIntervalMs = StatusPollIntervalMs;
            tasks[response.TaskId] = (request, response);
            return Task.FromResult(response);
        }

        private static bool IsDocumentExtension(string extension)
        {
            return string.Equals(extension, DocumentExtension, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsLanguage(string code)
        {
            return code != null && Languages.ContainsKey(code);
        }

        private static (TranslationError, string) UnsupportedLanguage(string code)
        {
            return (TranslationError.UnsupportedLanguage, $"The target language '{code}' is not supported.");
        }

        private static string Translate(string text, string targetLanguage)
        {
            return $"[{targetLanguage}] {text}";
        }
    }
}
