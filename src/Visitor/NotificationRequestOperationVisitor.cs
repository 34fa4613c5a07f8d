/*
 * Maps every business operation, whatever its type, through the notification service and returns
 * whatever the service gives back in its place.
 */
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class NotificationRequestOperationVisitor : MapVisitor<IBusinessOperation, IBusinessOperation>
    {
        private readonly INotificationService _notificationService;

        public NotificationRequestOperationVisitor(INotificationService notificationService)
        {
            _notificationService = notificationService;
        }

        public override IBusinessOperation Map(IBusinessOperation input)
        {
            // The dynamic cast binds the AddBusinessOperation call at runtime using the
            // operation's actual type rather than the interface type.
            return _notificationService.AddBusinessOperation((dynamic) input);
        }
    }
}
