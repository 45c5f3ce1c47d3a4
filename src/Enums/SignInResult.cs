using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Enums
{
    /// <summary>
    /// Outcome of a sign-in, written by name in the response.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SignInResult
    {
        Success,
        Failed,
        NotAllowed
    }
}
