namespace VALNEVIK.Huxley.Utilities.EventEmitter
{
    public interface IEventEmitter { }
}
