namespace VALNEVIK.Huxley.BusinessLayer.API
{
    public interface IOrderedLine { }
    public interface ITaxableLine { }
    public interface ITransferEventLine { }
}
