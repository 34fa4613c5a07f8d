namespace VALNEVIK.Huxley.ServiceModel.Serialization
{
    public class JsonSerializer { }
}
