// Does the caller's part: joins MSConnectTranslator to the MSConnect stand-ins from stubs/ and uses it.
using OfficeSuite.MSConnect.Data.Translation;
using OfficeSuite.MSConnect.StandIn;
using QuareFen.Translation;
using System;
using System.IO;
using System.Linq;
using System.Threading;

// Needs a target language code, a text file and at least one text; anything less exits with code 2
// before a translator is built.
if (args.Length < 3)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <target-language> <text-file> <text>...");
    return 2;
}

var targetLanguage = args[0];
var sourceFile = new FileInfo(args[1]);
var translator = new MSConnectTranslator(new StandInTranslationServer(textLimit: 40), new StandInFileTransfer());
var ct = CancellationToken.None;

try
{
    Console.WriteLine("Supported text languages:");
    foreach (var language in await translator.GetSupportedTextLanguagesAsync(ct))
    {
        Console.WriteLine("  " + language);
    }

    Console.WriteLine($"Text limit: {await translator.GetTextTranslationCharsLimit(ct)} characters");

    var batchTranslate = new BatchTextTranslate(translator, TranslateTextType.Plain, null, null, targetLanguage, null);
    foreach (var text in await batchTranslate.Translate(args.Skip(2).ToList(), ct))
    {
        Console.WriteLine(text);
    }

    // Writes beside the source, with the target code before the extension: notes.txt with de gives
    // notes.de.txt.
    var destinationFile = new FileInfo(Path.Combine(sourceFile.DirectoryName, $"{Path.GetFileNameWithoutExtension(sourceFile.Name)}.{targetLanguage}.txt"));
    var result = await translator.TranslateFileAsync(null, null, sourceFile, destinationFile, new ConsoleProgress(), ct, targetLanguage);
    Console.WriteLine();
    Console.WriteLine($"Translated file: {result.TranslatedFile.FullName} ({result.ChargedCharacters} characters charged)");
    return 0;
}
catch (TranslationErrorException e)
{
    // Only translation failures become exit code 1; any other exception is left unhandled.
    Console.Error.WriteLine(e.Message);
    return 1;
}

class ConsoleProgress : IProgress<float>
{
    public void Report(float value)
    {
        // The carriage return puts the cursor back at the start of the line, so each report
        // overwrites the last; P0 prints 0.5 as a whole percentage, 50.
        Console.Write($"\rTranslating file: {value:P0}");
    }
}
