/*
 * Names the three actions an account event can carry: create, update and delete.
 */
namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    public enum AccountEventAction
    {
        Create, Update, Delete
    }
}
