/*
 * Tests the visitor that maps LiveSuper and Trinity document operations into follow-up operations,
 * plus the superannuation fund and in-tray visitors. Each test sets up server-side state through
 * MSuperService or TrinityDocumentStore. It then puts its operations as children of a
 * RootBusinessOperation, applies the visitor and reads the root's children in order. Depending on
 * the operation, the visitor either puts its result in the operation's place or keeps the
 * operation and adds its results after all existing children. The tests rely on state written
 * through one newly made service or store being seen by the visitor and by later service
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API.Operations.SuperBatchPaymentStatusRefresh;
using VALNEVIK.ARLive.BusinessLayer.Implementation.Services;
using VALNEVIK.ARLive.BusinessOperationProcessor.Visitor;
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.ARLive.BusinessOperations.SmartBills;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.MSuper;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Utilities.Core;
using Xunit;

namespace BusinessOperationProcessor.Tests
{
    public class ExternalServiceTests
    {
        private const string Url = "https://livesuper.test/api";
        private const string Token = "token";
        private const string Email = "owner@company.test";
        private static readonly Version Version = new Version(1, 2);
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own company
        /// file id.
        /// </summary>
        private readonly Guid _cdfId = Guid.NewGuid();

        /// <summary>
        /// The service carries the same url, version, token and CdfId that Op puts on the
        /// operations.
        /// </summary>
        private MSuperService Service() => new MSuperService(Url, Version) { AuthenticationToken = Token, CdfId = _cdfId };

        /// <summary>
        /// Fills the connection fields of the LiveSuperBusinessOperation base and returns the same
        /// object, so it can wrap an object initializer.
        /// </summary>
        private T Op<T>(T op) where T : LiveSuperBusinessOperation
        {
            op.LiveSuperApiUrl = Url;
            op.AppVersion = Version;
            op.Token = Token;
            op.CdfId = _cdfId;
            return op;
        }

        /// <summary>
        /// Puts the operations under a new root, runs the mapping visitor and returns the rewritten
        /// root.
        /// </summary>
        private static Tree<IBusinessOperation> Map(params IBusinessOperation[] operations) =>
            Fixtures.Tree(new RootBusinessOperation(), operations).Apply(new ExternalServiceOperationMappingVisitor(), v => v.Root);

        /// <summary>
        /// A child the visitor passes over. Placed after the operation under test, it shows where
        /// results land: an added operation comes after it, while a replacement takes the
        /// original's place before it.
        /// </summary>
        private static readonly IBusinessOperation Other = new DeleteLinkedDocumentBusinessOperation(Guid.Empty);

        /// <summary>
        /// Direct children only, in tree order.
        /// </summary>
        private static List<IBusinessOperation> Items(Tree<IBusinessOperation> root) => root.Children.Select(c => c.Item).ToList();

        /// <summary>
        /// superStatus is the stored registration status and serviceStatus the stored availability
        /// status; the mapped operations compare these with the service's values.
        /// </summary>
        private static ICompanySettingsProjection Settings(int superStatus, int serviceStatus)
        {
            var settings = ARLiveDynamicType<ICompanySettingsProjection>.NewInstance();
            settings.Id = 7;
            settings.SuperStatus = superStatus;
            settings.SuperServiceStatus = serviceStatus;
            return settings;
        }

        private string CreatePayment() =>
            Service().CreateBatchPayment(new MSuperPayment { PaySuperannuationEvent = ARLiveDynamicType<IPaySuperannuationEvent>.NewInstance() }).BatchPaymentId;

        /// <summary>
        /// Builds a payment whose current authorisation has no status, or the given status message;
        /// no batch payment status is set.
        /// </summary>
        private ISuperBatchPayment Payment(string id, string status = null)
        {
            var payment = ARLiveDynamicType<ISuperBatchPayment>.NewInstance();
            payment.BatchPaymentId = id;
            payment.CurrentAuthorisation = new SuperBatchPaymentAuthorisation { Status = status == null ? null : new AuthorisationStatus(status) };
            return payment;
        }

        /// <summary>
        /// Authorises the payment at the service alone, in the same two steps the visitor takes:
        /// start an authorisation, then verify it with the code read from the authorisation's
        /// e-mail.
        /// </summary>
        private void AuthoriseWithService(string id)
        {
            var authorisation = Service().CreateAuthorisation(id);
            Service().VerifyAuthorisation(id, authorisation.AuthorisationId, MSuperService.ReadAuthorisationCode(authorisation.Email));
        }

        /// <summary>
        /// A status refresh carrying a stored code; the visitor adds an update only when the
        /// service's code differs from it.
        /// </summary>
        private SuperBatchPaymentStatusRefreshBusinessOperation Refresh(string id, int code) =>
            Op(new SuperBatchPaymentStatusRefreshBusinessOperation { BatchPaymentStatus = new SuperBatchPaymentStatus { BatchPaymentId = id, Status = new BatchPaymentStatus(code, "stored") } });

        [Theory]
        [InlineData(20, 0, true)]
        [InlineData(10, 0, false)]
        public void ChangedRegistrationStatusUpdatesSettingsAndAt20MarksPaySuperFunds(int serverStatus, int storedStatus, bool marksFunds)
        {
            // The service reports 20 against stored 0 in the first case and 10 against 0 in the
            // second. Both differ, so both give a settings update, but only 20 adds the fund
            // update.
            Service().UpdateCompanyFile(serverStatus, 0, Email);
            var settings = Settings(storedStatus, 0);
            // An operation mapped after the status check does not stop the fund update.
            var items = Items(Map(new GetLiveSuperServiceRegistrationStatusBusinessOperation { LiveSuperApiUrl = Url, AppVersion = Version, CdfId = _cdfId, CompanySettingsProjection = settings }, Other));
            var update = Assert.IsType<UpdateCompanySettingsRegisteredForSuperBusinessOperation>(items[0]);
            Assert.Same(settings, update.Instance);
            Assert.Equal(serverStatus, update.LiveSuperRegistrationStatus);
            Assert.Equal(marksFunds, items.OfType<UpdateSuperannuationFundIsPaySuperFundBusinessOperation>().Count() == 1);
            // The status check is replaced, not kept: the update and Other make 2, and the fund
            // update at 20 makes 3.
            Assert.Equal(marksFunds ? 3 : 2, items.Count);
        }

        [Fact]
        public void UnchangedRegistrationStatusGivesTheOperationBackAndNoCdfIdCountsAsZero()
        {
            Service().UpdateCompanyFile(20, 0, Email);
            var unchanged = new GetLiveSuperServiceRegistrationStatusBusinessOperation { LiveSuperApiUrl = Url, AppVersion = Version, CdfId = _cdfId, CompanySettingsProjection = Settings(20, 0) };
            // The service's 20 equals the stored 20, so the operation stays as it was and nothing
            // is added.
            Assert.Equal(new IBusinessOperation[] { unchanged }, Items(Map(unchanged)));

            // Without a CdfId the replacement service would throw if it were called.
            var noCdfId = new GetLiveSuperServiceRegistrationStatusBusinessOperation { LiveSuperApiUrl = Url, AppVersion = Version, CompanySettingsProjection = Settings(20, 0) };
            var update = Assert.IsType<UpdateCompanySettingsRegisteredForSuperBusinessOperation>(Assert.Single(Items(Map(noCdfId))));
            // No CdfId gives status 0, which differs from the stored 20, so a settings update
            // still comes, carrying 0.
            Assert.Equal(0, update.LiveSuperRegistrationStatus);
        }

        [Fact]
        public void ChangedAvailabilityStatusUpdatesSettings()
        {
            // The service reports availability 3 against stored 1. That is a change, so the
            // operation is replaced by one settings update carrying 3.
            Service().UpdateCompanyFile(0, 3, Email);
            var settings = Settings(0, 1);
            var item = Assert.Single(Items(Map(new GetSuperServiceAvailabilityStatusBusinessOperation { LiveSuperApiUrl = Url, ApplicationVersion = Version, CdfId = _cdfId, CompanySettingsProjection = settings })));
            var update = Assert.IsType<UpdateCompanySettingsSuperServiceStatusBusinessOperation>(item);
            Assert.Same(settings, update.Instance);
            Assert.Equal(3, update.LiveSuperServiceAvailabilityStatus);
        }

        [Fact]
        public void CreatingBatchPaymentsKeepsTheEventAndTheIdsTheServiceHandsOut()
        {
            var superEvent = ARLiveDynamicType<IPaySuperannuationEvent>.NewInstance();
            // Both creations share one event; each is replaced by a batch payment operation with
            // its own id from the service.
            var items = Items(Map(Op(new CreateSuperBatchPaymentOperation { Instance = superEvent, ReferenceData = "June" }),
                                  Op(new CreateSuperBatchPaymentOperation { Instance = superEvent, ReferenceData = "July" })));
            var payments = items.Cast<SuperBatchPaymentOperation>().ToList();
            Assert.All(payments, p => Assert.Same(superEvent, p.Instance));
            Assert.All(payments, p => Assert.Equal((1, "Awaiting Authorisation"), (p.StatusCode, p.StatusMessage)));
            Assert.NotEqual(payments[0].SuperBatchId, payments[1].SuperBatchId);
        }

        [Fact]
        public void AuthorisingTakesTwoStepsAndAThirdAttemptThrows()
        {
            Service().UpdateCompanyFile(20, 0, Email);
            var payment = Payment(CreatePayment());
            var authorise = Op(new AuthoriseSuperBatchPaymentOperation { Instance = payment });

            // First pass: a payment with no status starts an authorisation. The operation gives
            // way to one status update for the same payment, which now awaits a second step and is
            // addressed to the company file's e-mail.
            var update = Assert.IsType<UpdateSuperBatchStatusBusinessOperation>(Assert.Single(Items(Map(authorise))));
            Assert.Same(payment, update.Instance);
            Assert.Equal(("Awaiting Second", Email), (payment.CurrentAuthorisation.Status.Message, payment.CurrentAuthorisation.Email));

            // The second pass, with the code sent to that e-mail, verifies the authorisation and
            // moves the batch payment status to 2, Authorised.
            payment.CurrentAuthorisation.AuthorisationCode = MSuperService.ReadAuthorisationCode(Email);
            Map(authorise);
            Assert.Equal("Authorised", payment.CurrentAuthorisation.Status.Message);
            Assert.Equal((2, "Authorised"), (payment.BatchPaymentStatus.Code, payment.BatchPaymentStatus.Message));

            // A third pass on an already authorised payment throws.
            Assert.Throws<HuxleySecurityException>(() => Map(authorise));
        }

        [Fact]
        public void UndefinedStatusStartsAnAuthorisationAndAWrongCodeDoesNotAuthorise()
        {
            Service().UpdateCompanyFile(20, 0, Email);
            // "Undefined" acts as no status, so the first pass starts an authorisation.
            var payment = Payment(CreatePayment(), "Undefined");
            var authorise = Op(new AuthoriseSuperBatchPaymentOperation { Instance = payment });
            Map(authorise);
            Assert.Equal("Awaiting Second", payment.CurrentAuthorisation.Status.Message);

            payment.CurrentAuthorisation.AuthorisationCode = "wrong";
            // A wrong code throws and leaves both the authorisation status and the batch payment
            // status as they were.
            Assert.Throws<HuxleySecurityException>(() => Map(authorise));
            Assert.Equal("Awaiting Second", payment.CurrentAuthorisation.Status.Message);
            Assert.Null(payment.BatchPaymentStatus);
        }

        [Fact]
        public void RefreshingBatchStatusesUpdatesOnlyChangedOnes()
        {
            Service().UpdateCompanyFile(20, 0, Email);
            var unchanged = CreatePayment();
            var authorised = CreatePayment();
            AuthoriseWithService(authorised);

            // Both refreshes carry stored code 1. Only the authorised payment is now 2 at the
            // service, so one update is added after the two kept refreshes.
            var items = Items(Map(Refresh(unchanged, 1), Refresh(authorised, 1)));
            Assert.Equal(3, items.Count);
            var update = Assert.IsType<UpdateSuperBatchStatusBusinessOperation>(items[2]);
            Assert.Equal(authorised, update.Instance.BatchPaymentId);
            Assert.Equal((2, "Authorised"), (update.Instance.BatchPaymentStatus.Code, update.Instance.BatchPaymentStatus.Message));
        }

        [Fact]
        public void ReversalCompletedReachesTheServiceAndAddsNothing()
        {
            Service().UpdateCompanyFile(20, 0, Email);
            var ids = new[] { CreatePayment(), CreatePayment() };
            Array.ForEach(ids, AuthoriseWithService);
            var reversals = ids.Select(id => (IBusinessOperation)Op(new UpdateReversalCompletedWithLiveSuperBusinessOperation { BatchPaymentId = id })).ToArray();
            // Reversals are kept as they are and add nothing; their effect shows only at the
            // service.
            Assert.Equal(reversals, Items(Map(reversals)));

            // Refreshing from stored code 2 now finds both payments at 3, Reversal Completed. The
            // updates follow the two kept refreshes, in the same order as ids.
            var updates = Items(Map(ids.Select(id => Refresh(id, 2)).ToArray())).Skip(2).Cast<UpdateSuperBatchStatusBusinessOperation>();
            Assert.Equal(ids.Select(id => (id, 3, "Reversal Completed")),
                updates.Select(u => (u.Instance.BatchPaymentId, u.Instance.BatchPaymentStatus.Code, u.Instance.BatchPaymentStatus.Message)));
        }

        private static IPaySuperEmployeeRegistrationProjection Employee(int cardId, string lastName)
        {
            var employee = ARLiveDynamicType<IPaySuperEmployeeRegistrationProjection>.NewInstance();
            employee.CardId = cardId;
            employee.FirstName = "Sam";
            employee.LastName = lastName;
            return employee;
        }

        [Fact]
        public void RegisteringEmployeesAndUpdatingTheirDetailsStoresTheHash()
        {
            var first = Employee(11, "Lee");
            var second = Employee(12, "Ray");
            // Each registration is kept and followed by an update saving its LiveCard
            // registration, hence Skip(2).
            var registered = Items(Map(Op(new RegisterEmployeeWithLiveSuperBusinessOperation { EmployeeRegistrationProjection = first }),
                                       Op(new RegisterEmployeeWithLiveSuperBusinessOperation { EmployeeRegistrationProjection = second })))
                .Skip(2).Cast<UpdateLiveCardRegistrationBusinessOperation>().Select(u => u.Instance).ToList();
            // The card ids are sorted first, so the check holds for either order of the two
            // updates.
            Assert.Equal(new[] { 11, 12 }, registered.Select(r => r.CardId).OrderBy(c => c));
            var registration = registered.Single(r => r.CardId == 11);
            // The visitor also set the registration on the employee's projection, with an id apart
            // from the other employee's.
            Assert.Equal(registration.RegistrationId, first.LiveCardRegistrationProjection.RegistrationId);
            Assert.NotEqual(registration.RegistrationId, registered.Single(r => r.CardId == 12).RegistrationId);

            // The employee's record now is the saved registration; unchanged details give the same hash.
            first.LiveCardRegistrationProjection = registration;
            var hash = registration.CardInfoHash;
            var update = Op(new UpdateEmployeeDetailsWithLiveSuperBusinessOperation { EmployeeRegistrationProjection = first });
            // An update of details keeps the operation and adds one save after it, for the same
            // registration object.
            var saved = (UpdateLiveCardRegistrationBusinessOperation)Items(Map(update))[1];
            Assert.Same(registration, saved.Instance);
            // The details are the same as at registration, so the hash stays.
            Assert.Equal(hash, registration.CardInfoHash);

            first.LastName = "Lee-Smith";
            Map(update);
            // A new last name changes the hash, so the hash covers at least the last name.
            Assert.NotEqual(hash, registration.CardInfoHash);
        }

        [Fact]
        public void SuperannuationFundVisitorRegistersAFundAndCopiesTheIdentifierBack()
        {
            var fund = ARLiveDynamicType<ISuperannuationFund>.NewInstance();
            var tree = Fixtures.Tree(new RootBusinessOperation(), Op(new RegisterSuperFundBusinessOperation { Instance = fund }));
            // The fund visitor replaces the registration with an update carrying the identifier
            // the service gave out, and also writes that identifier onto the fund.
            var update = Assert.IsType<UpdateSuperannuationFundBusinessOperation>(tree.Apply(new SuperannuationFundOperationVisitor(), v => v.Root).Children[0].Item);
            Assert.False(string.IsNullOrEmpty(update.SuperFundIdentifier));
            Assert.Equal(update.SuperFundIdentifier, fund.SuperFundIdentifier);
        }

        [Fact]
        public void RetrievingDocumentsAddsTheLastRequestAndOneSavePerNewDocument()
        {
            // This is a separate store instance, yet the visitor still finds its two documents for
            // this company file.
            var store = new TrinityDocumentStore();
            var ids = new[] { store.AddDocument(_cdfId), store.AddDocument(_cdfId) };
            var settings = Settings(0, 0);
            var lastRequest = new DateTime(2020, 1, 1);
            var items = Items(Map(new RetrieveTrinityDocumentsBusinessOperation { CdfId = _cdfId, CompanySettingsProjection = settings, LastRequest = lastRequest }, Other));

            // Layout after Map: the retrieval and Other are kept at 0 and 1, the last request
            // update comes at 2, then one save per new document.
            var request = Assert.IsType<UpdateCompanySettingsSmartBillsLastRequestBusinessOperation>(items[2]);
            Assert.Same(settings, request.Instance);
            Assert.True(request.SmartBillsLastRequest > lastRequest);
            var saved = items.Skip(3).Cast<SaveLinkedDocumentIfNotExistsBusinessOperation>().Select(s => s.LinkedDocument).ToList();
            Assert.Equal(ids.OrderBy(i => i), saved.Select(d => d.DocumentId).OrderBy(i => i));
            // Each saved link is new and not yet tied to a business event lifecycle.
            Assert.All(saved, d => Assert.True((bool)((dynamic)d).IsNew && d.BusinessEventLifecycleUid == Guid.Empty));

            // Nothing new since then: the date stays and no document is saved.
            var again = Items(Map(new RetrieveTrinityDocumentsBusinessOperation { CdfId = _cdfId, CompanySettingsProjection = settings, LastRequest = request.SmartBillsLastRequest }));
            Assert.Equal(2, again.Count);
            Assert.Equal(request.SmartBillsLastRequest, ((UpdateCompanySettingsSmartBillsLastRequestBusinessOperation)again[1]).SmartBillsLastRequest);
        }

        [Fact]
        public void DeletingADocumentRemovesTheLinkOrThrowsWhenTheStoreHadNone()
        {
            var id = new TrinityDocumentStore().AddDocument(_cdfId);
            var delete = new DeleteTrinityDocumentBusinessOperation { CdfId = _cdfId, DocumentId = id };
            // Layout: the delete and Other are kept, and the link deletion is added at 2 for the
            // same document.
            var removed = Assert.IsType<DeleteLinkedDocumentBusinessOperation>(Items(Map(delete, Other))[2]);
            Assert.Equal(id, removed.DocumentId);

            // The first delete took the document out of the store, so deleting it again throws.
            Assert.Throws<ApplicationException>(() => Map(delete));
        }

        [Fact]
        public void InTrayVisitorLinksADocument()
        {
            var store = new TrinityDocumentStore();
            var id = store.AddDocument(_cdfId);
            var lifecycle = Guid.NewGuid();
            var tree = Fixtures.Tree(new RootBusinessOperation(), new LinkTrinityDocumentBusinessOperation { CdfId = _cdfId, DocumentId = id, BusinessEventLifecycleUid = lifecycle });
            tree.Apply(new InTrayVisitor(), v => v);
            // Linking sets the document's lifecycle in the store, which GetLink reads back.
            Assert.Equal(lifecycle, store.GetLink(_cdfId, id));
        }
    }
}
