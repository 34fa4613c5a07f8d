namespace VALNEVIK.Huxley.ServiceModel.Serialization
{
    public class JsonSerializer
    {
        // Writes the value's run-time type, so an object seen through an interface keeps all its properties.
        public string Serialize(object value) => System.Text.Json.JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object));
    }
}
