/*
 * Parses JSON text with System.Text.Json and turns the element tree into plain objects, with
 * Convert recursing through objects and arrays.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

/// <summary>
/// Decodes a JSON object: whole numbers as long, other numbers as double, strings, bools, null, lists and
/// nested dictionaries.
/// </summary>
public static class MiniJson
{
    public static Dictionary<string, object> JsonDecode(string json)
    {
        using (JsonDocument document = JsonDocument.Parse(json))
        {
            // The root must be a JSON object, or this cast throws InvalidCastException; converting
            // inside the using block matters because the elements are unusable once the document
            // is disposed.
            return (Dictionary<string, object>)Convert(document.RootElement);
        }
    }

    private static object Convert(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                // A repeated key within one object makes ToDictionary throw ArgumentException.
                return element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
            case JsonValueKind.Array:
                return element.EnumerateArray().Select(Convert).ToList();
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long whole;
                // Example: 42 becomes the long 42, while 4.5 and 1e30, which do not fit a long,
                // become doubles.
                return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
