/*
 * Holds the JSON content type string for use as a request format.
 */
namespace SolleRo.Interfaces
{
    public static class Format
    {
        public const string Json = "application/json";
    }
}
