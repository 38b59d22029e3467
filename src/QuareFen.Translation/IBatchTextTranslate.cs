/*
 * Declares a single asynchronous contract that turns a list of strings into a list of translated
 * strings.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuareFen.Translation
{
    public interface IBatchTextTranslate
    {
        Task<IList<string>> Translate(IList<string> texts, CancellationToken ct);
    }
}
