using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace QuareFen.Translation.Serialization
{
    [JsonSerializable(typeof(List<Language>))]
    public partial class JsonSourceGenerationContext : JsonSerializerContext
    {
    }
}
