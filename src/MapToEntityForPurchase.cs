/*
 * Converts a purchase event from the service API into a business event entity and its child line
 * entities, ready for the LLBLGen data layer. The header mapper fills fixed flags, calls the
 * shared event overload, copies the purchase fields, then turns each line into a line entity by
 * dynamic dispatch to the overload for its runtime type. Freight, header and item lines get type
 * codes 16, 14 and 13. Terms, properties, tax transactions and ordered or transfer line details
 * come from other Map overloads of this partial class.
 */
using System.Linq;
using BrightSword.SwissKnife;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.BusinessLayer.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Services.API.Events;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
	public partial class MapToEntity
	{
		/// <summary>
		/// Maps a purchase event to a business event record with type 7, then its lines, terms and
		/// properties. Later assignments overwrite anything the shared IBusinessEventBase overload set for
		/// the same fields.
		/// </summary>
		private static BusinessEventEntity Map (ISAPIPurchaseEvent source) {
			var entity = new BusinessEventEntity ();
			entity.Type = 7;
			entity.IsSystem = false;
			entity.IsExcludedFromReportablePayments = false;
			// The returned entity replaces the local one, so every assignment below applies to
			// whatever instance the shared overload hands back.
			entity = Map (entity, source);
			entity.AccountId = source.AccountId;
			entity.Address = source.Address;
			// Maybe yields null when AllocatedAmount is null instead of throwing. The total amount
			// below uses Amount.Value directly, so Amount must be present.
			entity.AllocatedAmount = source.AllocatedAmount.Maybe (a => (decimal?) a.Value);
			entity.AllocatedAmountForeign = source.AllocatedAmountForeign;
			entity.AppliedAmount = 0;
			entity.AppliedAmountForeign = 0;
			entity.CachedAmount = source.Amount.Value;
			entity.BfcreationRuleId = source.BFCreationRuleId;
			entity.CardId = source.CardId;
			entity.CategoryId = source.CategoryId;
			if (source.ChangeCtr != null) {
				// The counter bytes are written as both the current and the database value. The
				// concurrency token is carried across without the field being treated as a user
				// change. ToArray is called twice so each slot gets its own array.
				entity.Fields["ChangeCtr"].ForcedCurrentValueWrite (source.ChangeCtr.ToArray (), source.ChangeCtr.ToArray ());
			}
			entity.Comment = source.Comment;
			// The dynamic cast picks the Map overload that matches the runtime type of
			// CreditTerms, not its declared type.
			entity.Term = Map ((dynamic) source.CreditTerms);
			entity.CurrencyExchangeRate = source.CurrencyExchangeRate;
			entity.CachedDateClosed = source.DateClosed;
			entity.DateOccurred = source.DateOccurred;
			entity.DateOccurredIs13Period = false;
			entity.DeliveryIntention = source.DocumentActionIntended;
			entity.DeliveryAction = source.DocumentActionPerformed;
			// Only lines that implement ITaxableLine count toward the tax total. For example, a
			// header line that does not implement it adds nothing.
			entity.CachedTaxAmount = ModelToEntityHelper.GetEffectiveTaxAmountTotal (source.Lines.OfType <ITaxableLine> ());

			// Foreign totals are filled only when a non-blank currency code is present. Otherwise
			// CachedAmountForeign and CachedTaxAmountForeign keep whatever earlier steps left.
			if (!string.IsNullOrWhiteSpace (source.ForeignCurrencyCode)) {
				entity.CachedAmountForeign = source.AmountForeign;
				entity.CachedTaxAmountForeign = ModelToEntityHelper.GetEffectiveTaxAmountForeignTotal (source.Lines.OfType<ITaxableLine> ());
				entity.AppliedAmountForeign = 0;
			}

			entity.Description = source.EventId;
			entity.ForeignCurrencyId = source.ForeignCurrencyId;
			entity.ForeignCurrencyCode = source.ForeignCurrencyCode;
			entity.RecordId = source.Id;
			entity.IsDeposited = source.IsDeposited;
			entity.IsDeletable = source.IsFinanciallyDeletable;
			entity.IsEditable = source.IsFinanciallyEditable;
			entity.IsNew = source.IsNew;
			// Each line is dispatched to the freight, header or item overload below by its runtime
			// type, and the lines are added in source order.
			foreach (var line in source.Lines) {
				entity.BusinessEventLinesUsingParent.Add (Map ((dynamic) line));
			}
			entity.Memo = source.Memo;
			// An origin of None leaves PurchaseOrigin unassigned, so a value set earlier is not
			// cleared.
			if (source.Origin != VoucherOrigin.None) {
				entity.PurchaseOrigin = (int?) source.Origin;
			}
			entity.PromisedDate = source.PromisedDate;
			// Properties are applied after the fields above, so they replace any same-named
			// values. The assignments after this call in turn override the properties.
			entity = Map (entity, source.Properties);
			entity.LifecycleUid = source.LifecycleUID;
			entity.ReferenceForCard = source.ReferenceForCard;
			entity.ShippingMethodId = source.ShippingMethodId;
			entity.SourcePurchaseOrderId = source.SourcePurchaseOrderId;
			entity.SourcePurchaseQuoteId = source.SourcePurchaseQuoteId;
			entity.SourceTemplateId = source.SourceTemplateId;
			entity.TaxablePaymentsReporting = source.TaxablePaymentsReporting;
			entity.Uid = source.UID;
			return entity;
		}

		/// <summary>
		/// Freight lines get type 16. The tax transaction is mapped only when present, and transfer
		/// details are applied last so they win over the fields set here.
		/// </summary>
		private static BusinessEventLineEntity Map (ISAPIPurchaseEventFreightLine source) {
			var entity = new BusinessEventLineEntity ();
			entity.Type = 16;
			entity.AccountId = source.AccountId;
			entity.Amount = source.Amount.Maybe (a => (decimal?) a.Value);
			entity.AmountForeign = source.AmountForeign;
			if (source.ChangeCtr != null) {
				entity.Fields["ChangeCtr"].ForcedCurrentValueWrite (source.ChangeCtr.ToArray (), source.ChangeCtr.ToArray ());
			}
			entity.Description = source.Description;
			entity.RecordId = source.Id;
			entity.IsNew = source.IsNew;
			entity.IsReimbursed = source.IsReimbursed;
			entity.JobId = source.JobId;
			if (source.TaxTransaction != null) {
				entity.TaxTransaction = Map ((dynamic) source.TaxTransaction);
			}
			entity.LineNumber = source.LineNumber;
			if (source is ITransferEventLine) {
				entity = Map (entity, (ITransferEventLine) source);
			}
			return entity;
		}

		/// <summary>
		/// Header lines get type 14 with Amount fixed at zero. Ordered-line details are mapped
		/// before transfer details, so where both set a field the transfer value remains.
		/// </summary>
		private static BusinessEventLineEntity Map (ISAPIPurchaseEventHeaderLine source) {
			var entity = new BusinessEventLineEntity ();
			entity.Type = 14;
			if (source.ChangeCtr != null) {
				entity.Fields["ChangeCtr"].ForcedCurrentValueWrite (source.ChangeCtr.ToArray (), source.ChangeCtr.ToArray ());
			}
			entity.Description = source.Description;
			entity.RecordId = source.Id;
			entity.IsNew = source.IsNew;
			entity.Amount = 0;
			if (source is IOrderedLine) {
				entity = Map (entity, (IOrderedLine) source);
			}
			if (source is ITransferEventLine) {
				entity = Map (entity, (ITransferEventLine) source);
			}
			return entity;
		}
		/// <summary>
		/// Item lines get type 13, carrying item, location, discount and unit pricing on top of the
		/// account and amount fields.
		/// </summary>
		private static BusinessEventLineEntity Map (ISAPIPurchaseEventItemLine source) {
			var entity = new BusinessEventLineEntity ();
			entity.Type = 13;
			entity.AccountId = source.AccountId;
			entity.Amount = source.Amount.Maybe (a => (decimal?) a.Value);
			entity.AmountForeign = source.AmountForeign;
			if (source.ChangeCtr != null) {
				entity.Fields["ChangeCtr"].ForcedCurrentValueWrite (source.ChangeCtr.ToArray (), source.ChangeCtr.ToArray ());
			}
			entity.Description = source.Description;
			entity.RecordId = source.Id;
			entity.IsNew = source.IsNew;
			entity.IsReimbursed = source.IsReimbursed;
			entity.ItemId = source.ItemId;
			entity.JobId = source.JobId;
			entity.LineNumber = source.LineNumber;
			entity.LocationId = source.LocationId;
			entity.PercentDiscount = source.PercentDiscount;
			if (source.TaxTransaction != null) {
				entity.TaxTransaction = Map ((dynamic) source.TaxTransaction);
			}
			// As with Amount, a null UnitAmount maps to null rather than throwing.
			entity.UnitAmount = source.UnitAmount.Maybe (a => (decimal?) a.Value);
			entity.UnitAmountForeign = source.UnitAmountForeign;
			entity.UnitAmountInclusive = source.UnitAmountInclusive;
			entity.UnitAmountInclusiveForeign = source.UnitAmountInclusiveForeign;
			entity.UnitCount = source.UnitCount;
			entity.LineNumber = source.LineNumber;
			entity.UnitOfMeasure = source.UnitOfMeasure;
			// Transfer details are applied after all other fields, so any field they also set ends
			// up with the transfer value.
			if (source is ITransferEventLine) {
				entity = Map (entity, (ITransferEventLine) source);
			}
			return entity;
		}
	}

}
