/*
 * Converts service-layer business events, event lines and Australian payroll payment summaries
 * into persistence entities. Most overloads take an entity, or null, plus one interface view of
 * the source. They copy only the fields that view carries and return the entity, which lets the
 * top-level event overloads chain several views onto one result. A null view leaves the entity as
 * passed, and a null entity is created on demand. Where the concrete type is known only at run
 * time, values are cast to dynamic so that the runtime picks the overload.
 */
namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    using System.Collections.Generic;
    using System.Linq;
    using Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.API.Entities;
    using VALNEVIK.Huxley.API.Entities.PayrollAU;
    using VALNEVIK.Huxley.API.ValueObjects;
    using VALNEVIK.Huxley.BusinessLayer.API;
    using VALNEVIK.Huxley.BusinessLayer.Entities;
    using VALNEVIK.Huxley.Services.API.Events;
    using VALNEVIK.Huxley.Services.API.PayrollAU.Entities;

    public partial class MapToEntity
    {
        /// <summary>
        /// Copies no fields. Its only effect is to create the entity when result is null and source
        /// is not.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity result, ITransferEvent source)
        {
            // A null source means the event lacks this view. Returning result untouched, even if
            // it is null, lets callers chain overloads without their own checks.
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventEntity();

            return result;
        }

        /// <summary>
        /// Note the rename: the source's DocumentActionIntended lands in DeliveryIntention.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity result, IShipping source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventEntity();
            result.Address = source.Address;
            result.DeliveryIntention = source.DocumentActionIntended;

            return result;
        }

        /// <summary>
        /// The three currency fields are copied together, so a partial currency setup from the
        /// source is reproduced exactly.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity result, IMultiCurrencyEnabled source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventEntity();
            result.CurrencyExchangeRate = source.CurrencyExchangeRate;
            result.ForeignCurrencyCode = source.ForeignCurrencyCode;
            result.ForeignCurrencyId = source.ForeignCurrencyId;

            return result;
        }

        /// <summary>
        /// Like the transfer overload, this only ensures an entity exists and copies nothing.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity result, ISAPIBusinessEventHasEventProperties source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventEntity();

            return result;
        }

        /// <summary>
        /// Adds one EventPropertyEntity per dictionary entry, with Name taken from the key and
        /// RecordId set to 0. Type is a numeric code chosen by the value's runtime type, and the
        /// value goes into the matching typed column.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity result, IDictionary<string, PropertyObject> source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventEntity();
            foreach (var key in source.Keys)
            {
                var val = source[key];
                var prop = new EventPropertyEntity { Name = key, RecordId = 0 };
                // The type tests are separate ifs rather than else-ifs. A value that matches none
                // of them, such as null or a decimal, is still added with only Name and RecordId
                // set.
                if (val.Value is bool)
                {
                    prop.Type = 4; 
                    prop.ValueBool = (bool)val.Value;
                }

                // The is test checks the exact boxed type, so an int is not treated as a long. A
                // boxed 5 gets Type 1 and ValueInt only.
                if (val.Value is int)
                {
                    prop.Type = 1;
                    prop.ValueInt = (int)val.Value;
                }

                if (val.Value is long)
                {
                    prop.Type = 6; 
                    prop.ValueLong = (long)val.Value;
                }

                if (val.Value is float || val.Value is double)
                {
                    prop.Type = 3;
                    prop.ValueFloat = System.Convert.ToDouble(val.Value);
                }

                if (val.Value is string)
                {
                    prop.Type = 2;
                    prop.ValueString = (string)val.Value;
                }

                if (val.Value is System.DateTime)
                {
                    prop.Type = 5;
                    prop.ValueDateTime = (System.DateTime)val.Value;
                }

                result.EventProperties.Add(prop);
            }

            return result;
        }

        private static BusinessEventEntity Map(BusinessEventEntity result, ILineCollection source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventEntity();

            return result;
        }

        /// <summary>
        /// Adds one time-allocation entity for every item, then builds up to two transactions from
        /// the same items. Items with a TimeSheetId feed a timesheet transaction, and items with an
        /// ActivitySlipId feed an activity-slip transaction. An item that has both ids appears in
        /// both.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity instance, IEnumerable<IPayRunTimeAllocationData> source)
        {
            if (source == null)
            {
                return instance;
            }

            instance = instance ?? new BusinessEventEntity();

            foreach (var allocation in source)
            {
                var empPaymentEventTimeAlloc = new EmployeePaymentEventTimeAllocationEntity
                {
                    ActivitySlipId = allocation.ActivitySlipId,
                    TimeSheetId = allocation.TimeSheetId,
                    HoursPaid = allocation.HoursPaid
                };
                instance.EmployeePaymentEventTimeAllocations.Add(empPaymentEventTimeAlloc);
            }

            // The transaction date is whatever instance.DateOccurred holds at call time, so any
            // mapping that sets it must run before this overload.
            var timecardAllocations = source.Where(a => a.TimeSheetId != null).ToList();
            // With no timesheet items, TimeSheetEntryTransaction is not assigned and keeps its
            // prior value.
            if (timecardAllocations.Count > 0)
            {
                var result = new TimeSheetEntryTransactionEntity
                {
                    Memo = string.Empty,
                    Date = instance.DateOccurred,
                };

                foreach (var allocation in timecardAllocations)
                {
                    // The Where filter ensures TimeSheetId has a value, so GetValueOrDefault
                    // returns the real id here.
                    var transactionLine = new TimeSheetEntryTransactionLineEntity
                                  {
                                      TimeSheetEntryId = allocation.TimeSheetId.GetValueOrDefault(),
                                      HoursPaid = allocation.HoursPaid
                                  };

                    result.TimeSheetEntryTransactionLines.Add(transactionLine);
                }

                instance.TimeSheetEntryTransaction = result;
            }

            // Same pattern as the timesheet block, keyed on ActivitySlipId.
            var jobAllocations = source.Where(a => a.ActivitySlipId != null).ToList();
            if (jobAllocations.Count > 0)
            {
                var result = new ActivitySlipTransactionEntity()
                             {
                                 Memo = string.Empty,
                                 ActivitySlipTransactionDate = instance.DateOccurred,
                             };

                foreach (var allocation in jobAllocations)
                {
                    var transactionLine = new ActivitySlipTransactionLineEntity()
                                  {
                                      ActivitySlipId = allocation.ActivitySlipId.GetValueOrDefault(),
                                      PaidToEmployeeAmount = allocation.HoursPaid
                                  };

                    result.ActivitySlipTransactionLines.Add(transactionLine);
                }

                instance.ActivitySlipTransaction = result;
            }
                                                  
            return instance;
        }

        /// <summary>
        /// Each value is cast to dynamic so that the Map overload for its runtime allocation type
        /// is bound at run time, with the dictionary key passed along. If no overload fits, the
        /// runtime binder throws.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity instance, IDictionary<int, IEmployeePaymentEventAllocation> source)
        {
            if (source == null)
            {
                return instance;
            }

            instance = instance ?? new BusinessEventEntity();

            foreach (var key in source.Keys)
            {
                var val = source[key];
                var epea = Map((dynamic)val, key);
                instance.EmployeePaymentEventAllocations.Add(epea);
            }

            return instance;
        }

        /// <summary>
        /// Carries the links to the connected event and the reversal event.
        /// </summary>
        private static BusinessEventEntity Map(BusinessEventEntity result, IBusinessEventBase source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventEntity();
            result.ConnectedBusinessEventId = source.ConnectedBusinessEventId;
            result.ReversalBusinessEventId = source.ReversalBusinessEventId;

            return result;
        }

        /// <summary>
        /// Both this and the IOrderedLine overload copy only LineNumber. A source implementing both
        /// ends with the value from whichever runs last.
        /// </summary>
        private static BusinessEventLineEntity Map(BusinessEventLineEntity result, IOrderedItem source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventLineEntity();
            result.LineNumber = source.LineNumber;

            return result;
        }

        private static BusinessEventLineEntity Map(BusinessEventLineEntity result, IOrderedLine source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventLineEntity();
            result.LineNumber = source.LineNumber;

            return result;
        }

        /// <summary>
        /// Only ensures a line entity exists and copies no fields.
        /// </summary>
        private static BusinessEventLineEntity Map(BusinessEventLineEntity result, ITransferEventLine source)
        {
            if (source == null)
            {
                return result;
            }

            result = result ?? new BusinessEventLineEntity();

            return result;
        }

        /// <summary>
        /// Starts from the ISAPICashPaymentEvent overload, forces both flags to false, then layers
        /// each interface view onto the same entity. The shown view overloads write disjoint
        /// fields, so their order does not change the result.
        /// </summary>
        private static BusinessEventEntity Map(CashPaymentEvent source)
        {
            var result = Map((ISAPICashPaymentEvent)source);
            result.IsSystem = false; 
            result.IsExcludedFromReportablePayments = false;
            result = Map(result, (ITransferEvent)source);
            result = Map(result, (IShipping)source);
            result = Map(result, (IMultiCurrencyEnabled)source);
            result = Map(result, (ILineCollection)source);
            result = Map(result, (IBusinessEventBase)source);

            return result;
        }

        /// <summary>
        /// Unlike the view overloads, a null line throws instead of passing null through.
        /// </summary>
        private static BusinessEventLineEntity Map(CashPaymentEventLine source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("source");
            }

            var result = Map((ISAPICashPaymentEventLine)source);
            // This overload is bound at compile time from the static type CashPaymentEventLine, so
            // it applies whichever line view overload is the best match.
            result = Map(result, source);

            return result;
        }

        /// <summary>
        /// Same chain as the cash payment, without the shipping view. Address and DeliveryIntention
        /// are left as the first mapping set them.
        /// </summary>
        private static BusinessEventEntity Map(CashReceiptEvent source)
        {
            var result = Map((ISAPICashReceiptEvent)source);
            result.IsSystem = false;
            result.IsExcludedFromReportablePayments = false;
            result = Map(result, (ITransferEvent)source);
            result = Map(result, (IMultiCurrencyEnabled)source);
            result = Map(result, (ILineCollection)source);
            result = Map(result, (IBusinessEventBase)source);

            return result;
        }

        private static BusinessEventLineEntity Map(CashReceiptEventLine source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("source");
            }

            var result = Map((ISAPICashReceiptEventLine)source);
            result = Map(result, source); 

            return result;
        }

        /// <summary>
        /// Builds the summary entity, its ETP detail and one reportable field entity per source
        /// line.
        /// </summary>
        private static EmployeePaymentSummaryEntity Map(ISAPIEmployeePaymentSummary source)
        {
            var result = new EmployeePaymentSummaryEntity();

            // ForcedCurrentValueWrite stores the same copied array as both the current and the
            // database value of ChangeCtr, so the field is not marked changed. The two ToArray
            // calls give each argument its own array.
            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            result.EmployeePayrollDetailsId = source.EmployeePayrollDetailsId;
            if (source.EtpInformation != null)
            {
                // The dynamic cast lets the runtime pick the overload for the concrete ETP type,
                // such as the ISAPIEtpInformation overload below.
                result.EtpDetail = Map((dynamic)source.EtpInformation);
            }

            result.RecordId = source.Id;
            // Copying IsNew from the source decides whether the entity is saved as an insert or as
            // an update.
            result.IsNew = source.IsNew;
            foreach (var line in source.Lines)
            {
                // Each line is dispatched by its runtime type. Exempt fringe benefit fields come
                // out with Type 5 and fringe benefit fields with Type 4. A line type with no
                // matching overload fails at run time.
                result.ReportableEmployeePaymentSummaryFields.Add(Map((dynamic)line));
            }

            result.PaymentSummarySessionId = source.PaymentSummarySessionId;

            return result;
        }

        /// <summary>
        /// Carries only identity, the IsNew state and ChangeCtr. No other ETP values are copied
        /// here.
        /// </summary>
        private static EtpDetailEntity Map(ISAPIEtpInformation source)
        {
            var result = new EtpDetailEntity { RecordId = source.Id, IsNew = source.IsNew };
            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            return result;
        }

        /// <summary>
        /// Sets the same fields as the fringe benefit overload below, differing only in Type, which
        /// is 5 here versus 4 there.
        /// </summary>
        private static ReportableEmployeePaymentSummaryFieldEntity Map(ISAPIExemptFringeBenefitEmployeePaymentSummaryField source)
        {
            var result = new ReportableEmployeePaymentSummaryFieldEntity
            {
                Type = 5,
                Amount = source.Amount,
                GeneratedAmount = source.GeneratedAmount,
                RecordId = source.Id,
                IsNew = source.IsNew,
                ReportablePaymentSummaryFieldId = source.ReportablePaymentSummaryFieldId
            };

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            return result;
        }

        private static ReportableEmployeePaymentSummaryFieldEntity Map(ISAPIFringeBenefitEmployeePaymentSummaryField source)
        {
            var result = new ReportableEmployeePaymentSummaryFieldEntity();
            result.Type = 4;
            result.Amount = source.Amount;

            if (source.ChangeCtr != null)
            {
                result.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
            }

            result.GeneratedAmount = source.GeneratedAmount;
            result.RecordId = source.Id;
            result.IsNew = source.IsNew;
            result.ReportablePaymentSummaryFieldId = source.ReportablePaymentSummaryFieldId;

            return result;
        }
    }
}
