/*
 * A member-less marker interface and an amount holder whose Value can be replaced.
 */
namespace VALNEVIK.Huxley.API.Core
{
    public interface IAggregateRoot { }
    public interface IMutableAmount
    {
        decimal Value { get; set; }
    }
}
