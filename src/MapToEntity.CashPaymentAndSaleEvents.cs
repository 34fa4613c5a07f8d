/*
 * Converts API records (withheld tax components, cash payment events, contact logs and sale
 * events) into persistence entities for the partial MapToEntity class. Each Map overload builds a
 * new entity from the source's values. The event mappers add one child entity per source line
 * through further Map overloads, and pass the entity through a Map(entity, Properties) step whose
 * returned entity is used from then on. The generic Map<TFrom, TTo> picks the matching overload at
 * runtime from the instance's actual type.
 */
using System.Linq;
using BrightSword.SwissKnife;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.BusinessLayer.API;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Services.API.Events;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
	public partial class MapToEntity
	{
		#region Entities
		/// <summary>
		/// Builds a Withheld tax component. Amount, CalculatedTaxAmount, TaxBasisAmount and
		/// Threshold are read through Maybe with a fallback of 0, while the foreign-currency
		/// figures are copied as they are.
		/// </summary>
		static TaxTransactionComponentEntity Map(ISAPIWithheldComponent source)
		{
			var entity = new TaxTransactionComponentEntity
			{
				Type = (int)TaxTransactionComponentType.Withheld,

				AccountId = source.AccountId,
				Amount = source.Amount.Maybe(a => a.Value, 0),

                CalculatedTaxAmount = source.CalculatedTaxAmount.Maybe(a => a.Value, 0),

                AmountForeign = source.AmountForeign,
				CalculatedTaxAmountForeign = source.CalculatedTaxAmountForeign,
				TaxBasisAmountForeign = source.TaxBasisAmountForeign,
				ThresholdForeign = source.ThresholdForeign,

				RecordId = source.Id,
				IsNew = source.IsNew,
				Rate = source.Rate,
				TaxBasisAmount = source.TaxBasisAmount.Maybe(a => a.Value, 0),
				TaxCodeId = source.TaxCodeId,
				Threshold = source.Threshold.Maybe(a => a.Value, 0)
			};

			if (source.ChangeCtr != null)
			{
				// Writes the source counter as both the field's current value and its database
				// value, using two arrays made from the same sequence. When ChangeCtr is null, the
				// field keeps its default.
				entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			}

			return entity;
		}

		/// <summary>
		/// Overload resolution on the dynamic argument happens at runtime, and the result is then
		/// converted to TTo. An instance type with no matching overload, or a result that cannot
		/// become TTo, throws a runtime binder exception instead of failing at compile time.
		/// </summary>
		public static TTo Map<TFrom, TTo>(TFrom instance) => Map((dynamic)instance);
		/// <summary>
		/// CachedAmount reads Amount.Value directly, with no Maybe fallback as used for
		/// AllocatedAmount. The tax totals count only lines that implement ITaxableLine.
		/// </summary>
		static BusinessEventEntity Map(ISAPICashPaymentEvent source)
		{
			var entity = new BusinessEventEntity
			{
				Type = (int)BusinessEventType.CashPayment,

				AccountId = source.AccountId,
				Address = source.Address,
				AllocatedAmount = source.AllocatedAmount.Maybe(a => (decimal?)a.Value),
				AllocatedAmountForeign = source.AllocatedAmountForeign,
				CachedAmount = source.Amount.Value,
				CachedAmountForeign = source.AmountForeign,
				BfcreationRuleId = source.BFCreationRuleId,
				CardId = source.CardId,
				CategoryId = source.CategoryId,
				ChequeAlreadyPrinted = source.ChequeAlreadyPrinted,
				CurrencyExchangeRate = source.CurrencyExchangeRate,
				DateOccurred = source.DateOccurred,
				DateOccurredIs13Period = source.DateOccurredIs13Period,
				DeliveryIntention = source.DocumentActionIntended,
				DeliveryAction = source.DocumentActionPerformed,
				CachedTaxAmount = source.Lines.OfType<ITaxableLine>().GetEffectiveTaxAmountTotal(),
				CachedTaxAmountForeign = source.Lines.OfType<ITaxableLine>().GetEffectiveTaxAmountForeignTotal(),
				Description = source.EventId,
				ForeignCurrencyId = source.ForeignCurrencyId,
				ForeignCurrencyCode = source.ForeignCurrencyCode,
				RecordId = source.Id,
				IsDeposited = source.IsDeposited,
				IsElectronicallyProcessed = source.IsElectronicallyProcessed,
				IsDeletable = source.IsFinanciallyDeletable,
				IsEditable = source.IsFinanciallyEditable,
				IsNew = source.IsNew,
			};

			if (source.ChangeCtr != null)
			{
				entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			}

			foreach (var line in source.Lines)
			{
				// Every line is cast to CashPaymentEventLine, so a line of any other type throws
				// InvalidCastException partway through the mapping.
				entity.BusinessEventLinesUsingParent.Add(Map((CashPaymentEventLine)line));
			}

			entity.Memo = source.Memo;
			// The returned entity replaces the local one, so every assignment after this line
			// lands on that returned instance.
			entity = Map(entity, source.Properties);
			entity.LifecycleUid = source.LifecycleUID;
			entity.ReversalBusinessEventId = source.ReversedCashPaymentEventId;
			entity.SourceTemplateId = source.SourceTemplateId;
			entity.TaxablePaymentsReporting = source.TaxablePaymentsReporting;
			entity.Text01 = source.Text01;
			entity.Text02 = source.Text02;
			entity.Text03 = source.Text03;
			entity.Uid = source.UID;
            entity.TransactionSource = source.CashPaymentEventSource;

            return entity;
		}
		/// <summary>
		/// The source CardId is stored as CardRecordId, and the change counter is copied the same
		/// way as in the other mappers.
		/// </summary>
		static ContactLogEntity Map(IContactLog source)
		{
			var c = new ContactLogEntity
			{
				ContactDate = source.ContactDate,
				NextContactDate = source.NextContactDate,
				Notes = source.Notes,
				ContactName = source.ContactName,
				ElapseTime = source.ElapseTime,
				CardRecordId = source.CardId
			};
			if (source.ChangeCtr != null)
			{
				c.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			}
			return c;
		}
		/// <summary>
		/// Builds a Sale event. The other Map overload receives an entity already set to Sale and
		/// not system, and the assignments that follow overwrite the fields it may have set.
		/// </summary>
		static BusinessEventEntity Map(ISAPISaleEvent source)
		{
			var entity = Map(new BusinessEventEntity
			{
				Type = (int)BusinessEventType.Sale,
				IsSystem = false,
				IsExcludedFromReportablePayments = false

			}, source);

			entity.AccountId = source.AccountId;
			entity.ActivitySlipTransactionId = source.ActivitySlipTransactionId;
			entity.ActivityTransactionId = source.ActivityTransactionId;
			entity.Address = source.Address;
			entity.AllocatedAmount = source.AllocatedAmount.Maybe(a => (decimal?)a.Value);
			// The foreign allocated amount and both applied amounts are set to 0 whatever the
			// source holds.
			entity.AllocatedAmountForeign = 0m;
			entity.AppliedAmount = 0m;
			entity.AppliedAmountForeign = 0m;
			entity.CachedAmount = source.Amount.Value;
			entity.BfcreationRuleId = source.BFCreationRuleId;
			entity.CardId = source.CardId;
			entity.CategoryId = source.CategoryId;
			if (source.ChangeCtr != null)
			{
				entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(source.ChangeCtr.ToArray(), source.ChangeCtr.ToArray());
			}
			entity.Comment = source.Comment;
			// The credit-terms mapper is chosen from the runtime type of CreditTerms.
			entity.Term = Map((dynamic)source.CreditTerms);
			entity.CurrencyExchangeRate = source.CurrencyExchangeRate;
			entity.CachedDateClosed = source.DateClosed;
			entity.DateOccurred = source.DateOccurred;
			entity.DateOccurredIs13Period = false;
			entity.DeliveryIntention = source.DocumentActionIntended;
			entity.DeliveryAction = source.DocumentActionPerformed;
			entity.CachedTaxAmount = source.Lines.OfType<ITaxableLine>().GetEffectiveTaxAmountTotal();
			entity.Description = source.EventId;
			entity.ForeignCurrencyId = source.ForeignCurrencyId;
			entity.ForeignCurrencyCode = source.ForeignCurrencyCode;

			// The foreign amount and foreign tax are written only when a foreign currency is set.
			// Otherwise they keep whatever value the entity already had.
			if (source.ForeignCurrencyId != null)
			{
				entity.CachedAmountForeign = source.AmountForeign;
				entity.CachedTaxAmountForeign = source.Lines.OfType<ITaxableLine>().GetEffectiveTaxAmountForeignTotal();
			}

			entity.RecordId = source.Id;
			entity.Uid = source.UID;
			entity.IsDeposited = source.IsDeposited;
			entity.IsDeletable = source.IsFinanciallyDeletable;
			entity.IsEditable = source.IsFinanciallyEditable;
			entity.IsNew = source.IsNew;

			foreach (var line in source.Lines)
			{
				// Unlike the cash-payment mapper, each line is dispatched dynamically, so
				// different line types go to their own overloads.
				entity.BusinessEventLinesUsingParent.Add(Map((dynamic)line));
			}
			foreach (var e in source.PaymentSchedules)
			{
				// Null schedule entries are skipped, so they add no InvoicePaymentSchedules
				// entries.
				if (e != null)
				{
					entity.InvoicePaymentSchedules.Add(Map(e));
				}
			}
			entity.Memo = source.Memo;
			// SaleOrigin is written only for an altered origin. With Unaltered, the field keeps
			// its earlier value.
			if (source.Origin != VoucherOrigin.Unaltered)
			{
				entity.SaleOrigin = (int)source.Origin;
			}
			entity.PromisedDate = source.PromisedDate;
			entity = Map(entity, source.Properties);
			entity.ReferenceForCard = source.ReferenceForCard;
			entity.ReferralSourceId = source.ReferralSourceId;
			entity.SalesPersonId = source.SalesPersonId;
			entity.ShippingMethodId = source.ShippingMethodId;
			entity.SourceSaleOrderId = source.SourceSaleOrderId;
			entity.SourceSaleQuoteId = source.SourceSaleQuoteId;
			entity.SourceTemplateId = source.SourceTemplateId;
			entity.OnlinePaymentMethod = source.OnlinePaymentMethod;

			return entity;
		}
		#endregion
	}
}
