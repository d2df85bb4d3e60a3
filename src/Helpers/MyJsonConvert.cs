/*
 * Deserializes JSON with Json.NET and then calls Init on the result. Types that implement
 * IHandleUndeclaredProperties can finish their setup once their properties are filled.
 */
using Newtonsoft.Json;

namespace SolleRo.Helpers
{
    public static class MyJsonConvert
    {
        public static T DeserializeObject<T>(string json) where T : IHandleUndeclaredProperties
        {
            var jsonObj = JsonConvert.DeserializeObject<T>(json);
            jsonObj.Init();
            return jsonObj;
        }
    }

    public interface IHandleUndeclaredProperties
    {
        void Init();
    }
}
