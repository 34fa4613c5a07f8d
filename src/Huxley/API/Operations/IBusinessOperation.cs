/*
 * Empty marker interface that business operation types implement; operation trees such as
 * Tree<IBusinessOperation> are typed on it.
 */
namespace VALNEVIK.Huxley.API.Operations
{
    public interface IBusinessOperation { }
}
