/*
 * Checks the service-request visitors by building small operation trees, applying a visitor and
 * comparing the mapped items. Map returns the mapped root followed by its children, so a test sees
 * both that a request was replaced by its answer and that an unrelated operation passed through as
 * the same instance. Visitors that take a services object get HandedInServices, whose Calls list
 * shows which overload each operation reached. In the pay-run test, each declaration's outcome
 * depends on which pay runs the earlier Apply calls sent for the same company id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessLayer.API.Services.OnlinePayments;
using VALNEVIK.ARLive.BusinessOperationProcessor.Visitor;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;
using Xunit;
using static BusinessOperationProcessor.Tests.Fixtures;

namespace BusinessOperationProcessor.Tests
{
    public class ServiceRequestVisitorTests
    {
        /// <summary>
        /// Holds the request a service was given, so a test can check by reference that the
        /// service's return value became the mapped item.
        /// </summary>
        public class Answer : IBusinessOperation
        {
            public IBusinessOperation Request { get; set; }
        }

        // Stands for the services the library's caller hands in; records which overload was reached.
        public class HandedInServices : IEmailInvoiceService, INotificationService, IMerchantConfigService
        {
            /// <summary>
            /// Each entry is the overload name, a colon and the operation's runtime type name, in
            /// call order.
            /// </summary>
            public List<string> Calls { get; } = new List<string>();

            private IBusinessOperation Record(string overload, IBusinessOperation operation, IBusinessOperation answer)
            {
                Calls.Add(overload + ":" + operation.GetType().Name);
                return answer;
            }

            /// <summary>
            /// The catch-all overload returns the operation itself, so an unrelated item maps to
            /// the same instance, while the typed overloads return a new Answer.
            /// </summary>
            public IBusinessOperation AddBusinessOperation(IBusinessOperation operation) => Record("any", operation, operation);
            public IBusinessOperation AddBusinessOperation(NotificationRequestBusinessOperation operation) => Record("notification", operation, new Answer { Request = operation });
            public IBusinessOperation AddBusinessOperation(GetOnlineInvoiceViaPopeyeResultBusinessOperation operation) => Record("emailInvoice", operation, new Answer { Request = operation });
            public IBusinessOperation GetOnlinePaymentSettings(OnlinePaymentSettingsRequestBusinessOperation operation) => Record("settings", operation, new Answer { Request = operation });
            public IBusinessOperation GetInvoiceControls(InvoiceControlsRequestBusinessOperation operation) => Record("controls", operation, new Answer { Request = operation });
        }

        // The mapped tree's items in order: root first, then its children.
        private static List<IBusinessOperation> Map(MapVisitor<IBusinessOperation, IBusinessOperation> visitor, IBusinessOperation root, params IBusinessOperation[] children)
        {
            // The selector returns v.Root, the tree the map visitor built; the root comes first,
            // so index 0 is the mapped root.
            var mapped = Tree(root, children).Apply(visitor, v => v.Root);
            return new[] { mapped.Item }.Concat(mapped.Children.Select(c => c.Item)).ToList();
        }

        /// <summary>
        /// Every field is filled, leaving only company, pay run and declarer name for a test to
        /// vary.
        /// </summary>
        private static DeclareStpPayRunBusinessOperation Declaration(Guid company, int payRunId, string declarer) => new DeclareStpPayRunBusinessOperation
        {
            StpDeclarationUrl = "https://stp.example/declare",
            AuthToken = "token",
            TimeoutSeconds = 30,
            GlobalId = company,
            PayRunId = payRunId,
            DeclarerName = declarer,
            UserRole = "Payroll officer"
        };

        [Fact]
        public void PayEventsAreSentAndDeclarationsComeBackWithTheMissingValuesNamed()
        {
            // One new company id is shared by every operation below, so they all refer to one
            // company.
            var company = Guid.NewGuid();
            var untouched = Declaration(company, 1, "Jo Citizen");
            // Sends pay run 1 for the company. Neither this visitor nor the next one touches the
            // declaration in the tree, as the null ValidationResults shows.
            Tree(new SendPayEventBusinessOperation { GlobalId = company, PayRunId = 1 }, untouched).Apply(new PayEventOperationVisitor(), v => v);
            // Sends pay run 2, this time under a GetSentEmailsLog root.
            Tree(new GetSentEmailsLogBusinessOperation(), new SendPayEventBusinessOperation { GlobalId = company, PayRunId = 2 }, untouched).Apply(new SendPayEventOperationVisitor(), v => v);
            Assert.Null(untouched.ValidationResults);

            var declared = Declaration(company, 1, "Jo Citizen");
            var noDeclarer = Declaration(company, 2, " ");
            var notSent = Declaration(company, 3, "Jo Citizen");
            // The declaration visitor does not send the pay event of pay run 3 that stands in its tree.
            Tree(new SendPayEventBusinessOperation { GlobalId = company, PayRunId = 3 }, declared, noDeclarer, notSent)
                .Apply(new DeclareStpPayRunOperationVisitor(), v => v);

            // Pay run 1 was sent above, so its declaration gets an empty result list. Pay run 2
            // was sent too, but its declarer is only a space. Pay run 3 is named under PayRunId
            // because no earlier Apply sent it.
            Assert.Empty(declared.ValidationResults);
            Assert.Equal(new[] { nameof(DeclareStpPayRunBusinessOperation.DeclarerName) }, noDeclarer.ValidationResults.SelectMany(r => r.MemberNames));
            Assert.Equal(new[] { nameof(DeclareStpPayRunBusinessOperation.PayRunId) }, notSent.ValidationResults.SelectMany(r => r.MemberNames));
        }

        [Fact]
        public void EmailVisitorsReplaceTheirRequestsWithTheEmailServiceAnswers()
        {
            var company = Guid.NewGuid();
            var other = new GetFeatureSettingsBusinessOperation();

            // The root invoice request is replaced by an online-invoice result for the same
            // company and invoice 7, with a non-empty OnlineInvoiceId that the next two calls use.
            var invoice = Map(new OnlineInvoiceOperationVisitor(), new GetOnlineInvoiceBusinessOperation { CompanyFileId = company, InvoiceId = 7 }, other);
            var online = Assert.IsType<GetOnlineInvoiceViaPopeyeResultBusinessOperation>(invoice[0]);
            Assert.Equal((company, 7), (online.CompanyFileId, online.InvoiceId));
            Assert.NotEqual(Guid.Empty, online.OnlineInvoiceId);
            Assert.Same(other, invoice[1]);

            // Looks the data up by that OnlineInvoiceId and finds company and invoice 7, so this
            // call must follow the first.
            var payBill = Map(new PayBillOnlineDataOperationVisitor(), other, new GetPayBillOnlineDataBusinessOperation { OnlineInvoiceId = online.OnlineInvoiceId });
            Assert.Same(other, payBill[0]);
            var data = Assert.IsType<GetPayBillOnlineDataViaPopeyeResultBusinessOperation>(payBill[1]);
            Assert.Equal((true, company, 7), (data.Found, data.CompanyFileId, data.InvoiceId));

            // The company's email log holds one sent email, for invoice 7 with the same online id.
            var log = Map(new SendEmailOperationVisitor(), new GetSentEmailsLogBusinessOperation { CompanyFileId = company }, other);
            var sent = Assert.Single(Assert.IsType<GetEmailLogViaPopeyeBusinessOperation>(log[0]).SentEmails);
            Assert.Equal((7, online.OnlineInvoiceId), (sent.InvoiceId, sent.OnlineInvoiceId));
            Assert.Same(other, log[1]);
        }

        [Fact]
        public void FeatureToggleAndPaymentValidationVisitorsAnswerTheirRequests()
        {
            var other = new GetSentEmailsLogBusinessOperation();
            // A unique feature name set true in the defaults comes back true in the answer.
            var feature = "feature-" + Guid.NewGuid();
            var toggled = Map(new FeatureToggleOperationVisitor(), new GetFeatureSettingsBusinessOperation { DefaultSettings = new Dictionary<string, bool> { [feature] = true } }, other);
            Assert.True(Assert.IsType<GetFeatureSettingsViaFeatureToggleServiceBusinessOperation>(toggled[0]).FeatureSettings[feature]);
            Assert.Same(other, toggled[1]);

            var good = new PaymentValidationRequestBusinessOperation { Bsb = "062-000", AccountNumber = "12345678", AccountName = "Jo Citizen", Amount = 10m };
            var badBsb = new PaymentValidationRequestBusinessOperation { Bsb = "06200", AccountNumber = "12345678", AccountName = "Jo Citizen", Amount = 10m };
            // Each request is replaced in place by a result that keeps a reference to it. The
            // hyphenated Bsb validates and the five-digit one does not, while the third item
            // passes through.
            var validated = Map(new PaymentValidationRequestOperationVisitor(), good, badBsb, other);
            var results = validated.Take(2).Cast<PaymentValidationResultBusinessOperation>().ToList();
            Assert.Equal(new[] { (good, true), (badBsb, false) }, results.Select(r => (r.Request, r.IsValid)));
            Assert.Same(other, validated[2]);
        }

        [Fact]
        public void HandedInServicesAreReachedWithTheOperationsOwnType()
        {
            var services = new HandedInServices();
            var other = new GetSentEmailsLogBusinessOperation();
            var notification = new NotificationRequestBusinessOperation();
            var online = new GetOnlineInvoiceViaPopeyeResultBusinessOperation();
            var settings = new OnlinePaymentSettingsRequestBusinessOperation();
            var controls = new InvoiceControlsRequestBusinessOperation();

            // The notification request reaches the notification overload, and the other operation
            // reaches the catch-all.
            var notified = Map(new NotificationRequestOperationVisitor(services), notification, other);
            var emailed = Map(new EmailInvoiceRequestOperationVisitor(services), online, other);
            // The merchant config visitor calls only the settings and controls methods. The other
            // operation never shows in Calls, yet it stays at index 2.
            var configured = Map(new MerchantConfigRequestOperationVisitor(services), settings, controls, other);

            Assert.Equal(new[]
            {
                "notification:NotificationRequestBusinessOperation", "any:GetSentEmailsLogBusinessOperation",
                "emailInvoice:GetOnlineInvoiceViaPopeyeResultBusinessOperation", "any:GetSentEmailsLogBusinessOperation",
                "settings:OnlinePaymentSettingsRequestBusinessOperation", "controls:InvoiceControlsRequestBusinessOperation"
            }, services.Calls);
            Assert.Same(notification, Assert.IsType<Answer>(notified[0]).Request);
            Assert.Same(online, Assert.IsType<Answer>(emailed[0]).Request);
            Assert.Equal(new IBusinessOperation[] { settings, controls }, configured.Take(2).Select(a => ((Answer)a).Request));
            Assert.All(new[] { notified[1], emailed[1], configured[2] }, o => Assert.Same(other, o));
        }
    }
}
