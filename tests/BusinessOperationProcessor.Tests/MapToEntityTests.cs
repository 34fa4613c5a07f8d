/*
 * Checks how MapToEntity.Map turns domain objects and events into persistence entities. Each test
 * builds its input either from concrete classes or from run-time models of interfaces whose
 * members are set through dynamic binding in New. It maps the input and compares entity
 * properties, line collections and field states. Expected values are mostly packed into tuples so
 * that one Assert.Equal covers several properties. The small helpers build the shared pieces:
 * amounts, terms, tax transactions with a single component, and journals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.ARLive.BusinessOperationProcessor;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Entities.ProfitSplit;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;
using VALNEVIK.Huxley.Services.API.PayrollAU.Entities;
using Xunit;

namespace BusinessOperationProcessor.Tests
{
    /// <summary>
    /// These test-only interfaces add one member to, or combine, library interfaces so that
    /// run-time models can carry extra data. The pay run, payment detail and supplied-uid tests use
    /// them.
    /// </summary>
    public interface ITestPayRun : IPayRunDocument { string Name { get; set; } }
    public interface ITestReferenceData : IPayRunReferenceDataContainer { string Payee { get; set; } }
    public interface ITestCardAndBankDetails : ICardPaymentDetails, IBankPaymentDetails { }
    public interface ITestJournalWithUid : ISAPIGeneralAccountingEvent, IEntityUidSupport { }

    public class MapToEntityTests
    {
        /// <summary>
        /// These row-version bytes are shared by several tests; RowVersion checks that mapping
        /// writes their content into a field as both current and database value.
        /// </summary>
        private static readonly byte[] Ctr = { 1, 2, 3 };
        private static readonly DateTime Day = new(2024, 5, 31);

        /// <summary>
        /// Creates a run-time model of T and lets the caller set its members through dynamic
        /// binding, so interface setters can be reached without a cast; with a null set the model
        /// is returned as created.
        /// </summary>
        private static T New<T>(Action<dynamic> set = null)
        {
            dynamic instance = ARLiveDynamicType<T>.NewInstance();
            set?.Invoke(instance);
            return (T)instance;
        }

        private static IMutableAmount Amt(decimal value) => New<IMutableAmount>(a => a.Value = value);

        private static ITerm Term(int type, int days) => New<ITerm>(t => { t.PaymentType = type; t.NumberOfDaysForBalanceDue = days; });

        /// <summary>
        /// The tax transaction uses tax code 3 and has exactly one claimable component on account 9
        /// whose amount equals the tax. The sale and cash tests expect CachedTaxAmount to match
        /// this amount on the single taxed line.
        /// </summary>
        private static ISAPITaxTransaction Tax(decimal amount) => New<ISAPITaxTransaction>(t =>
        {
            t.TaxCodeId = 3;
            t.EffectiveTaxAmount = (decimal?)amount;
            t.EffectiveTaxAmountForeign = amount;
            t.Component = new List<ISAPITaxTransactionComponent> { New<ISAPIClaimableComponent>(c => { c.AccountId = 9; c.Amount = Amt(amount); }) };
        });

        private static ISAPIGeneralAccountingEventLine JournalLine(decimal amount, bool credit, ISAPITaxTransaction tax = null) =>
            New<ISAPIGeneralAccountingEventLine>(l => { l.Amount = Amt(amount); l.IsCredit = credit; l.TaxTransaction = tax; });

        /// <summary>
        /// Every journal built here has event id GJ1, and properties becomes the payment details
        /// that the mapping turns into entity.PaymentDetail.
        /// </summary>
        private static ISAPIGeneralAccountingEvent Journal(IPaymentDetails properties, params ISAPIGeneralAccountingEventLine[] lines) =>
            New<ISAPIGeneralAccountingEvent>(j => { j.EventId = "GJ1"; j.Properties = properties; j.Lines = lines.ToList(); });

        /// <summary>
        /// MapPicksTheOverloadOfTheRunTimeType shows that Map dispatches on the source's run-time
        /// type, so a model passed as T still reaches the overload for what it implements.
        /// </summary>
        private static BusinessEventEntity Map<T>(T source) => MapToEntity.Map<T, BusinessEventEntity>(source);

        /// <summary>
        /// xUnit compares the arrays element by element, so this checks that both values hold the
        /// bytes 1, 2, 3 and that the field is not marked changed; it does not check identity.
        /// </summary>
        private static void RowVersion(IEntityFieldCore field) => Assert.Equal(new object[] { Ctr, Ctr, false }, new[] { field.CurrentValue, field.DbValue, field.IsChanged });

        /// <summary>
        /// Reverses the storage format of the pay run blobs: Base64 text is decoded, gunzipped, and
        /// read back as a string.
        /// </summary>
        private static string Unzip(string blob)
        {
            using var reader = new StreamReader(new GZipStream(new MemoryStream(Convert.FromBase64String(blob)), CompressionMode.Decompress));
            return reader.ReadToEnd();
        }

        [Fact]
        public void AccountCarriesItsBankDetailsAndRowVersion()
        {
            AccountBankDetail Bank(int id, string code) => new AccountBankDetail { RecordID = id, BankCode = code, BankingDetails = new BankingDetails { BankName = "Bank " + code } };
            // Bank(0, "A") has no saved id and Bank(5, "B") has one. This lets the second
            // assertion tell new bank details from updates.
            var account = new Account { Id = 7, IsNew = true, ChangeCtr = Ctr, AccountName = "Cheque", SubType = AccountSubType.Bank, LastCheckNumber = 100, AccountBankDetail = { Bank(0, "A"), Bank(5, "B") } };

            var entity = MapToEntity.Map<Account, AccountEntity>(account);

            // SubType comes back as a short column and LastCheckNumber as a nullable int, so the
            // expected values are cast to match.
            Assert.Equal((7, "Cheque", (short)AccountSubType.Bank, (int?)100, true), (entity.RecordId, entity.AccountName, entity.SubAcctType, entity.LastCheckNumber, entity.IsNew));
            // A bank detail without a saved id is new; one with an id is an update.
            Assert.Equal(new[] { ("A", true, "Bank A"), ("B", false, "Bank B") }, entity.AccountBankDetails.Select(d => (d.BankCode, d.IsNew, d.BankingDetail.BankName)));
            // The row version on the entity is copied rather than shared. It differs from Ctr, and
            // its current and database values are separate arrays, so changing one leaves the
            // other and the source unchanged.
            var field = entity.Fields["ChangeCtr"];
            RowVersion(field);
            Assert.NotSame(Ctr, field.CurrentValue);
            Assert.NotSame(field.CurrentValue, field.DbValue);
        }

        [Fact]
        public void SaleGivesTypedLinesTaxTermsAndSchedules()
        {
            var sale = new SaleEvent
            {
                EventId = "IV1", Amount = Amt(110), AmountForeign = 99, Origin = VoucherOrigin.Unaltered, CreditTerms = Term(2, 30),
                Lines =
                {
                    New<ISAPISaleEventItemLine>(l => { l.Amount = Amt(100); l.UnitAmount = Amt(50); l.TaxTransaction = Tax(10); }),
                    New<ISAPISaleEventHeaderLine>()
                },
                PaymentSchedules = { null, New<IInvoicePaymentSchedule>() }
            };

            var entity = Map(sale);

            Assert.Equal(((int)BusinessEventType.Sale, "IV1", (decimal?)110, (decimal?)10), (entity.Type, entity.Description, entity.CachedAmount, entity.CachedTaxAmount));
            // The item line becomes type 19 and keeps its amount of 100 and unit amount of 50. The
            // header line becomes type 20 with Amount 0 and UnitAmount null, so a missing line
            // amount is written as zero here.
            Assert.Equal(new[] { (19, (decimal?)100, (decimal?)50), (20, 0, null) }, entity.BusinessEventLinesUsingParent.Select(l => ((int)l.Type, l.Amount, l.UnitAmount)));
            // The component keeps its claimable kind, account 9 and amount 10, all taken from
            // Tax(10).
            var component = Assert.Single(entity.BusinessEventLinesUsingParent[0].TaxTransaction.TaxTransactionComponents);
            Assert.Equal(((byte)SAPICoreComponentType.Claimable, (int?)9, 10m), (component.Type, component.AccountId, component.Amount));
            Assert.Equal(((short)2, (int?)30), (entity.Term.PaymentType, entity.Term.NumberOfDaysForBalanceDue));
            Assert.Single(entity.InvoicePaymentSchedules);
            // An unaltered origin and the foreign totals of a local sale are not written.
            Assert.Equal((null, null), (entity.Fields["SaleOrigin"].CurrentValue, entity.CachedAmountForeign));
        }

        [Fact]
        public void PurchaseGivesTypedLinesTaxAndForeignTotals()
        {
            // Unlike the sale, this purchase names a foreign currency, and its AmountForeign of 80
            // does appear as CachedAmountForeign.
            var purchase = New<ISAPIPurchaseEvent>(p =>
            {
                p.EventId = "PO1"; p.Amount = Amt(55); p.AmountForeign = 80m; p.ForeignCurrencyCode = "NZD"; p.CreditTerms = Term(1, 14);
                p.Lines = new List<ISAPIPurchaseEventLineBase>
                {
                    New<ISAPIPurchaseEventItemLine>(l => { l.Amount = Amt(50); l.IsReimbursed = true; l.TaxTransaction = Tax(5); }),
                    New<ISAPIPurchaseEventSubTotalLine>(l => l.LineNumber = 2)
                };
            });

            var entity = Map(purchase);

            Assert.Equal((7, "PO1", (decimal?)55, (decimal?)5, (decimal?)80, (short)1), (entity.Type, entity.Description, entity.CachedAmount, entity.CachedTaxAmount, entity.CachedAmountForeign, entity.Term.PaymentType));
            // The item line becomes type 13 with LineNumber 0 because none was set, and it keeps
            // its reimbursed flag and tax. The subtotal line becomes type 15 with amount 0, line
            // number 2 and no tax transaction.
            Assert.Equal(new[] { (13, (decimal?)50, true, (int?)0, true), (15, 0, false, 2, false) },
                entity.BusinessEventLinesUsingParent.Select(l => ((int)l.Type, l.Amount, l.IsReimbursed, l.LineNumber, l.TaxTransaction != null)));
            // No Origin is set on the purchase, so PurchaseOrigin stays null.
            Assert.Null(entity.PurchaseOrigin);
        }

        [Fact]
        public void CashPaymentGivesItsLinesAndRejectsANullLine()
        {
            // DocumentActionIntended 2 should come back as DeliveryIntention. Only the first line
            // carries tax, so the cached tax is 3.
            var payment = new CashPaymentEvent
            {
                EventId = "CHQ1", Amount = Amt(33), Address = "1 Main St", DocumentActionIntended = 2,
                Lines = { new CashPaymentEventLine { LineNumber = 1, Amount = Amt(30), TaxTransaction = Tax(3) }, new CashPaymentEventLine { LineNumber = 2, Amount = Amt(3), IsReimbursed = true } }
            };

            var entity = Map(payment);

            Assert.Equal(((int)BusinessEventType.CashPayment, "CHQ1", (decimal?)33, (decimal?)3, "1 Main St", (int?)2), (entity.Type, entity.Description, entity.CachedAmount, entity.CachedTaxAmount, entity.Address, entity.DeliveryIntention));
            // Both lines become type 4 and keep their own line numbers, amounts, reimbursed flags
            // and tax presence.
            Assert.Equal(new[] { (4, (int?)1, (decimal?)30, false, true), (4, 2, 3, true, false) },
                entity.BusinessEventLinesUsingParent.Select(l => ((int)l.Type, l.LineNumber, l.Amount, l.IsReimbursed, l.TaxTransaction != null)));
            // The same event, mapped a second time after a null line is appended, fails with
            // ArgumentNullException instead of skipping the line.
            payment.Lines.Add(null);
            Assert.Throws<ArgumentNullException>(() => Map(payment));
        }

        [Fact]
        public void CashReceiptGivesItsLinesAndPaymentDetails()
        {
            // The third line is an adjustment line with nothing set. It shows that line kinds are
            // mixed in one list and typed separately.
            var receipt = new CashReceiptEvent
            {
                EventId = "CR1", Amount = Amt(22), DocumentActionIntended = 1, PaymentBankingDetails = New<IBankPaymentDetails>(d => { d.PaymentMethodId = 3; d.ChequeNumber = "123"; }),
                Lines = { new CashReceiptEventLine { LineNumber = 1, Amount = Amt(20), TaxTransaction = Tax(2) }, new CashReceiptEventLine { LineNumber = 2, Amount = Amt(2), UnitCount = 1 },
                    New<ISAPICashReceiptEventAdjustmentLine>() }
            };

            var entity = Map(receipt);

            Assert.Equal((5, "CR1", (decimal?)22, (decimal?)2, (int?)1), (entity.Type, entity.Description, entity.CachedAmount, entity.CachedTaxAmount, entity.DeliveryIntention));
            // Ordinary receipt lines become type 6, and UnitCount 1 is carried over on the second.
            // The adjustment line becomes type 36 with null line number and unit count.
            Assert.Equal(new[] { (6, (int?)1, (decimal?)null, true), (6, 2, 1, false), (36, null, null, false) },
                entity.BusinessEventLinesUsingParent.Select(l => ((int)l.Type, l.LineNumber, l.UnitCount, l.TaxTransaction != null)));
            Assert.Equal((3, "123"), (entity.PaymentDetail.PaymentMethodId, entity.PaymentDetail.ChequeNumber));
        }

        [Fact]
        public void GeneralJournalGivesItsLinesAndPaymentDetails()
        {
            // The third line sets only IsCredit. Its amount maps to null here, whereas the sale
            // header line got 0.
            var journal = Journal(New<IBankPaymentDetails>(d => { d.PaymentMethodId = 2; d.ChequeNumber = "55"; }), JournalLine(100, false, Tax(10)), JournalLine(110, true),
                New<ISAPIGeneralAccountingEventLine>(l => l.IsCredit = true));
            ((dynamic)journal).IsNew = false;

            var entity = Map(journal);

            Assert.Equal((2, "GJ1", false, 2, "55"), (entity.Type, entity.Description, entity.IsNew, entity.PaymentDetail.PaymentMethodId, entity.PaymentDetail.ChequeNumber));
            // Every general journal line becomes type 2 regardless of its credit side. Only the
            // first line has tax.
            Assert.Equal(new[] { (2, (decimal?)100, false, true), (2, 110, true, false), (2, null, true, false) },
                entity.BusinessEventLinesUsingParent.Select(l => ((int)l.Type, l.Amount, l.IsCredit, l.TaxTransaction != null)));
        }

        /// <summary>
        /// Each row lists an event property value, its expected type tag, and the one value
        /// expected among the entity's Value columns. Tags: bool 4, int 1, long 6, float and double
        /// 3, string 2, DateTime 5. The float 1.5f is stored as the double 1.5. A decimal and a
        /// null both get tag 0 and write no column.
        /// </summary>
        public static IEnumerable<object[]> PropertyValues => new[]
        {
            new object[] { true, 4, true }, new object[] { 5, 1, 5 }, new object[] { 5L, 6, 5L }, new object[] { 1.5f, 3, 1.5d }, new object[] { 2.5d, 3, 2.5d },
            new object[] { "text", 2, "text" }, new object[] { Day, 5, Day }, new object[] { 1m, 0, null }, new object[] { null, 0, null }
        };

        [Theory]
        [MemberData(nameof(PropertyValues))]
        public void EventPropertyGetsTheTypeTagOfItsValue(object value, int type, object stored)
        {
            var payment = new CashPaymentEvent { Amount = Amt(1), Properties = new Dictionary<string, PropertyObject> { ["Key"] = new PropertyObject { Value = value } } };

            var property = Assert.Single(Map(payment).EventProperties);

            // The property keeps its dictionary key as Name and is always new with RecordId 0.
            Assert.Equal(("Key", type, 0), (property.Name, property.Type, property.RecordId));
            // All six typed value columns are read and only the non-null ones are kept, so the
            // next assertion also proves that no second column was written.
            var written = new[] { "ValueBool", "ValueDateTime", "ValueFloat", "ValueInt", "ValueLong", "ValueString" }.Select(n => property.Fields[n].CurrentValue).Where(v => v != null);
            Assert.Equal(stored == null ? new object[0] : new[] { stored }, written);
        }

        [Fact]
        public void EmployeePaymentGivesLinesAllocationsAndTimeAllocations()
        {
            // This empty job allocation list is shared by both lines. The test only needs the
            // lists to be present.
            var jobs = new List<IEmployeePaymentEventFinancialLineJobAllocation>();
            var wages = New<IEmployeePaymentEventLine>(l => { l.Amount = Amt(1000); l.PayrollCategoryId = 5; l.JobAllocationList = jobs; });
            var tax = New<IEmployeePaymentEventTaxLine>(l => { l.Amount = Amt(200); l.TaxPayrollCategoryId = 6; l.JobAllocationList = jobs; });
            // The dictionary key 3 below becomes AllocationIndex, and the amount of 800 becomes
            // the event's cached total.
            var allocation = New<IEmployeePaymentEventAllocation>(a => { a.AllocationAmount = 800m; a.BankingDetails = new BankingDetails { AccountNumber = "1234" }; });
            IPayRunTimeAllocationData Time(int? sheet, int? slip) => New<IPayRunTimeAllocationData>(t => { t.TimeSheetId = sheet; t.ActivitySlipId = slip; t.HoursPaid = 3m; });
            var payment = New<ISAPIEmployeePaymentEvent>(e =>
            {
                e.EventId = "PAY1"; e.DateOccurred = Day;
                e.Lines = new List<IEmployeePaymentEventLineBase> { wages, tax };
                e.EmployeePaymentEventAllocations = new Dictionary<int, IEmployeePaymentEventAllocation> { [3] = allocation };
                // These three time allocations cover the three cases: a time sheet only, both a
                // time sheet and an activity slip, and neither.
                e.TimeAllocationData = new List<IPayRunTimeAllocationData> { Time(11, null), Time(12, 21), Time(null, null) };
            });

            var entity = Map(payment);

            // CachedAmount is the allocation amount of 800, not the wage line's 1000 or 1000 minus
            // the tax of 200.
            Assert.Equal((17, "PAY1", (decimal?)800), (entity.Type, entity.Description, entity.CachedAmount));
            // The wage line becomes type 1 with its PayrollCategoryId. The tax line becomes type
            // 2, and its TaxPayrollCategoryId of 6 lands in the same PayrollCategoryId column.
            Assert.Equal(new[] { (1, (int?)5, (decimal?)1000), (2, 6, 200) }, entity.EmployeePaymentEventLines.Select(l => (l.Type, l.PayrollCategoryId, l.Amount)));
            var paid = Assert.Single(entity.EmployeePaymentEventAllocations);
            Assert.Equal((3, (decimal?)800, "1234"), (paid.AllocationIndex, paid.AllocationAmount, paid.BankingDetail.AccountNumber));
            // Every allocation gets a time allocation; one with both ids feeds both transactions.
            Assert.Equal(3, entity.EmployeePaymentEventTimeAllocations.Count);
            Assert.Equal(Day, entity.TimeSheetEntryTransaction.Date);
            // Time sheet lines appear in input order for ids 11 and 12. The allocation with no ids
            // adds none.
            Assert.Equal(new[] { 11, 12 }, entity.TimeSheetEntryTransaction.TimeSheetEntryTransactionLines.Select(l => l.TimeSheetEntryId));
            var slip = Assert.Single(entity.ActivitySlipTransaction.ActivitySlipTransactionLines);
            // Only the allocation with slip 21 gives a slip line. Its HoursPaid of 3 is written as
            // PaidToEmployeeAmount, and the transaction is dated with the payment's DateOccurred.
            Assert.Equal((21, (decimal?)3, (DateTime?)Day), (slip.ActivitySlipId, slip.PaidToEmployeeAmount, entity.ActivitySlipTransaction.ActivitySlipTransactionDate));
        }

        [Fact]
        public void PaymentSummaryMapsItsEtpInformation()
        {
            var etp = New<ISAPIEtpInformation>(e => { e.Id = 6; e.ChangeCtr = Ctr; });
            // Lines is set to an empty list so that the mapping has something to iterate. Only the
            // ETP part is checked.
            var summary = New<ISAPIEmployeePaymentSummary>(s => { s.Id = 2; s.EtpInformation = etp; s.Lines = new List<object>(); });

            var entity = MapToEntity.Map<ISAPIEmployeePaymentSummary, EmployeePaymentSummaryEntity>(summary);

            // An ETP record with Id 6 maps to an existing detail, not a new one. Its row version
            // is checked like the account's.
            Assert.Equal((6, false), (entity.EtpDetail.RecordId, entity.EtpDetail.IsNew));
            RowVersion(entity.EtpDetail.Fields["ChangeCtr"]);
        }

        [Fact]
        public void PaySuperGivesItsLinesAndTheirTotal()
        {
            IPaySuperannuationEventLine Line(decimal amount, int fund) => New<IPaySuperannuationEventLine>(l => { l.Amount = Amt(amount); l.SuperannuationFundId = fund; l.ChangeCtr = Ctr; });
            var pay = New<IPaySuperannuationEvent>(p => { p.EventId = "SUP1"; p.ChangeCtr = Ctr; p.Lines = new List<IPaySuperannuationEventLine> { Line(100m, 1), Line(50.25m, 2) }; });

            var entity = Map(pay);

            // The cached amount is the sum of the line amounts: 100 + 50.25 = 150.25.
            Assert.Equal(((int)BusinessEventType.SuperannuationPayment, "SUP1", (decimal?)150.25m), (entity.Type, entity.Description, entity.CachedAmount));
            var type = (int)BusinessEventLineType.PaySuperannuation;
            Assert.Equal(new[] { (type, (int?)1), (type, 2) }, entity.BusinessEventLinesUsingParent.Select(l => ((int)l.Type, l.SuperannuationFundId)));
            // Row versions are carried on both the event and each line. The second line is checked
            // to show this is not limited to the first.
            RowVersion(entity.Fields["ChangeCtr"]);
            RowVersion(entity.BusinessEventLinesUsingParent[1].Fields["ChangeCtr"]);
        }

        [Fact]
        public void CompanyPreferencesCarryTheirEmailProfile()
        {
            var preferences = New<IIntCompanyPreferences>(p =>
            {
                // The two credit terms are flattened into separate customer and supplier columns
                // on the preference entity.
                p.Id = 1; p.CustomerCreditTerms = Term(1, 30); p.SupplierCreditTerms = Term(2, 14);
                p.DefaultSendEmailProfile = New<ICompanySendEmailProfile>(s => { s.Id = 4; s.FromName = "Accounts"; s.SendEmailOption = 2; s.IsNew = true; });
            });

            var entity = MapToEntity.Map<IIntCompanyPreferences, CompanyPreferenceEntity>(preferences);

            // Preferences with Id 1 map as existing, so IsNew is false. The customer terms give
            // payment type 1 and 30 days, and the supplier terms give payment type 2.
            Assert.Equal((1, false, 1, (int?)30, 2), (entity.RecordId, entity.IsNew, entity.CustomerPaymentType, entity.CustomerNumberOfDaysForBalanceDue, entity.SupplierPaymentType));
            var profile = entity.CompanySendEmailProfile;
            // The email profile keeps its own IsNew flag of true even though its parent is not
            // new.
            Assert.Equal((4, "Accounts", 2, true), (profile.RecordId, profile.FromName, profile.SendEmailOption, profile.IsNew));
        }

        [Fact]
        public void SequenceNumberTakesANewGlobalOrAnAccountSequence()
        {
            var number = New<ISAPISequenceNumber>(n => { n.Id = 1; n.LastNumber = 41; });

            // In the two-argument form the sequence is global. With false as the third argument it
            // is treated as an account sequence.
            var withGlobal = MapToEntity.Map(number, New<ISAPIIdentifierSequence>(s => { s.IsNew = true; s.Prefix = "IV"; }));
            var withAccount = MapToEntity.Map(number, New<ISAPIAccountIdentifierSequence>(s => { s.AccountId = 12; s.Prefix = "CHQ"; }), false);

            Assert.Equal((1, (int?)41, false), (withGlobal.RecordId, withGlobal.LastNumber, withGlobal.IsNew));
            // A global sequence marked new is attached as type 1 with no account. An account
            // sequence is attached as type 2 with its AccountId of 12.
            Assert.Equal(new[] { (1, (int?)null, "IV") }, withGlobal.IdentifierSequences.Select(s => (s.Type, s.AccountId, s.Prefix)));
            Assert.Equal(new[] { (2, (int?)12, "CHQ") }, withAccount.IdentifierSequences.Select(s => (s.Type, s.AccountId, s.Prefix)));
        }

        [Fact]
        public void SequenceNumberAttachesNoExistingGlobalSequence()
        {
            // The global sequence here is not marked new, so the first assertion shows it is not
            // attached.
            var number = New<ISAPISequenceNumber>();
            var existing = New<ISAPIIdentifierSequence>();

            Assert.Empty(MapToEntity.Map(number, existing).IdentifierSequences);
            // A null sequence with false attaches nothing and does not throw.
            Assert.Empty(MapToEntity.Map(number, null, false).IdentifierSequences);
            // Passing a global sequence with false fails with InvalidCastException, since that
            // form expects an account sequence.
            Assert.Throws<InvalidCastException>(() => MapToEntity.Map(number, existing, false));
        }

        [Fact]
        public void MapPicksTheOverloadOfTheRunTimeType()
        {
            // The static type is the global interface but the run-time model is an account
            // sequence. The mapped entity therefore has type 2 and account 12.
            ISAPIIdentifierSequence perAccount = New<ISAPIAccountIdentifierSequence>(s => s.AccountId = 12);

            var entity = MapToEntity.Map<ISAPIIdentifierSequence, IdentifierSequenceEntity>(perAccount);

            Assert.Equal((2, (int?)12), (entity.Type, entity.AccountId));
            // When no overload matches the run-time source and target pair, the call fails with
            // RuntimeBinderException rather than at compile time. The string case shows the same
            // for a source with no overload at all.
            Assert.Throws<RuntimeBinderException>(() => MapToEntity.Map<ISAPIIdentifierSequence, AccountEntity>(perAccount));
            Assert.Throws<RuntimeBinderException>(() => MapToEntity.Map<string, AccountEntity>("no overload"));
        }

        [Fact]
        public void ProfitSplitCarriesItsAllocations()
        {
            IProfitSplitAllocation Allocation(int line, ProfitSplitAllocationType type) => New<IProfitSplitAllocation>(a => { a.LineNumber = line; a.AllocationType = type; a.AllocationValue = 10m * line; });
            var split = New<IProfitSplit>(s =>
            {
                s.Id = 2; s.FiscalYear = 2024; s.CompanyType = ProfitSplitCompanyType.CompanyOriginal;
                s.ProfitSplitAllocations = new List<IProfitSplitAllocation> { Allocation(1, ProfitSplitAllocationType.Percentage), Allocation(2, ProfitSplitAllocationType.Ratio) };
            });

            var entity = MapToEntity.Map(split);

            Assert.Equal((2, (int)ProfitSplitCompanyType.CompanyOriginal, 2024), (entity.RecordId, entity.CompanyType, entity.FiscalYear));
            // The allocation type enum is stored as an int and the line number as a nullable int.
            Assert.Equal(new[] { ((int?)1, (int)ProfitSplitAllocationType.Percentage, (decimal?)10m), (2, (int)ProfitSplitAllocationType.Ratio, 20m) },
                entity.ProfitSplitAllocations.Select(a => (a.LineNumber, a.AllocationType, a.AllocationValue)));
        }

        [Fact]
        public void LiveCardRegistrationIsNewOnlyForIdZero()
        {
            // Id is never set, so the projection maps as new with RecordId 0.
            var card = New<ILiveCardRegistrationProjection>(c => { c.CardId = 5; c.RegistrationId = "R1"; c.CardInfoHash = 77; c.ChangeCtr = Ctr; });

            var entity = MapToEntity.Map(card);

            Assert.Equal((true, 0, 5, "R1", 77), (entity.IsNew, entity.RecordId, entity.CardId, entity.RegistrationId, entity.CardInfoHash));
            // Unlike the account, this row version is the same array as the input. It is not
            // copied.
            Assert.Same(Ctr, entity.Fields["ChangeCtr"].CurrentValue);
            // Setting Id to -1 shows that any nonzero id, not only a positive one, makes the
            // registration existing.
            card.Id = -1;
            Assert.False(MapToEntity.Map(card).IsNew);
        }

        [Fact]
        public void BankingDetailsAreAlwaysNewWithTheirAccountBankDetail()
        {
            // RecordID 4 is ignored. The entity is always new and its RecordId field is left null.
            var details = new BankingDetails { RecordID = 4, BankNumber = "062", AccountNumber = "1234" };

            var entity = MapToEntity.Map(details, New<ISAPIAccountBankDetail>(d => { d.BankCode = "CBA"; d.BankAccountType = 1; }));

            Assert.Equal(("062", "1234", true, null), (entity.BankNumber, entity.AccountNumber, entity.IsNew, entity.Fields["RecordId"].CurrentValue));
            var child = Assert.Single(entity.AccountBankDetails);
            // The attached account bank detail is new as well, and it keeps its bank code and
            // account type.
            Assert.Equal(("CBA", 1, true), (child.BankCode, child.BankAccountType, child.IsNew));
        }

        [Fact]
        public void SuperannuationFundWritesANullProductId()
        {
            var fund = New<ISuperannuationFund>(f => { f.Id = 3; f.Description = "Fund"; f.SuperProductName = "Product"; f.SuperProductAbn = "123"; });

            var entity = MapToEntity.Map<ISuperannuationFund, SuperannuationFundEntity>(fund);

            // Fields 15 to 17 are read by position, so the test also fixes their order.
            // SuperProductId was never set, yet it is written as null and marked changed.
            var fields = new[] { 15, 16, 17 }.Select(i => (entity.Fields[i].Name, entity.Fields[i].CurrentValue, entity.Fields[i].IsChanged));
            Assert.Equal(new (string, object, bool)[] { ("SuperProductAbn", "123", true), ("SuperProductId", null, true), ("SuperProductName", "Product", true) }, fields);
            // Any other null stays unchanged.
            Assert.Equal((3, "Fund", false), (entity.RecordId, entity.Description, entity.Fields["Website"].IsChanged));
        }

        [Fact]
        public void PayRunDocumentKeepsTwoCompressedBlobs()
        {
            // The name stays in the pay run blob, and the payee lives in the reference data
            // container, which is stored as a separate blob.
            var document = New<ITestPayRun>(d => { d.Name = "May"; d.ReferenceDataContainer = New<ITestReferenceData>(r => r.Payee = "Jo"); });

            var referenceData = document.ReferenceDataContainer;

            var entity = MapToEntity.Map<ITestPayRun, PayRunDocumentEntity>(document);

            // The document still holds the same container object after mapping. The first blob
            // serialises ReferenceDataContainer as null only while the container is kept apart.
            Assert.Same(referenceData, document.ReferenceDataContainer);
            // The JSON keeps the member order Name, ChangeCtr, ReferenceDataContainer, so the
            // exact string comparison depends on it.
            Assert.Equal("{\"Name\":\"May\",\"ChangeCtr\":null,\"ReferenceDataContainer\":null}", Unzip(entity.ActivePayRun));
            Assert.Equal("{\"Payee\":\"Jo\"}", Unzip(entity.ReferenceData));
        }

        [Fact]
        public void PaymentDetailsTakeCardAndBankFieldsOnlyWithAPaymentMethod()
        {
            // This model carries both card and bank fields. The payment detail takes notes, the
            // card name and the cheque number together.
            var both = New<ITestCardAndBankDetails>(p => { p.PaymentMethodId = 4; p.Notes = "n"; p.CardName = "Visa"; p.ChequeNumber = "77"; });

            var detail = Map(Journal(both)).PaymentDetail;

            Assert.Equal((4, "n", "Visa", "77"), (detail.PaymentMethodId, detail.Notes, detail.CardName, detail.ChequeNumber));
            ((dynamic)both).PaymentMethodId = 0;
            Assert.Null(Map(Journal(both)).PaymentDetail);
        }

        [Fact]
        public void JournalKeepsTheSuppliedUidOnlyWhenAskedTo()
        {
            var uid = Guid.NewGuid();
            var journal = New<ITestJournalWithUid>(j => { j.UID = uid; j.UseSuppliedUid = true; j.Lines = new List<ISAPIGeneralAccountingEventLine>(); });

            // When UseSuppliedUid is true the entity takes the supplied UID. When it is false, Uid
            // stays Guid.Empty.
            Assert.Equal(uid, Map(journal).Uid);
            ((dynamic)journal).UseSuppliedUid = false;
            Assert.Equal(Guid.Empty, Map(journal).Uid);
        }

        [Fact]
        public void TaxComponentsAreTypedByKindAndMissingAmountsBecomeZero()
        {
            // There is one component of each kind. None sets any amount, and only some set an
            // account.
            var tax = New<ISAPITaxTransaction>(t => t.Component = new List<ISAPITaxTransactionComponent>
            {
                New<ISAPITaxTransactionComponent>(), New<ISAPIClaimableComponent>(c => c.AccountId = 1), New<ISAPIExpensedComponent>(),
                New<ISAPIPostEventComponent>(c => c.AccountId = 2), New<ISAPIWithheldComponent>(c => c.AccountId = 3)
            });

            var components = Map(Journal(null, JournalLine(1, false, tax))).BusinessEventLinesUsingParent[0].TaxTransaction.TaxTransactionComponents;

            // The base component maps to TaxTransaction, claimable to Claimable, expensed to
            // Expensed, post event to Cost, and withheld to Withheld from the other enum. Each
            // keeps whatever AccountId it had.
            Assert.Equal(new[]
            {
                ((int)SAPICoreComponentType.TaxTransaction, (int?)null), ((int)SAPICoreComponentType.Claimable, 1), ((int)SAPICoreComponentType.Expensed, null),
                ((int)SAPICoreComponentType.Cost, 2), ((int)TaxTransactionComponentType.Withheld, 3)
            }, components.Select(c => ((int)c.Type, c.AccountId)));
            // Amount, calculated tax, tax basis and threshold were never set and are written as 0
            // rather than null.
            Assert.All(components, c => Assert.Equal((0m, 0m, 0m, 0m), (c.Amount, c.CalculatedTaxAmount, c.TaxBasisAmount, c.Threshold)));
        }
    }
}
