/*
 * Sums tax and amount figures across a sequence of taxable lines, as extension methods. The two
 * tax totals skip lines that have no tax transaction, while the exclusive total reads the amount
 * of every line.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.BusinessLayer.API;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public partial class MapToEntity
    {
    }

    internal static class ModelToEntityHelper
    {
        internal static decimal GetEffectiveTaxAmountTotal(this IEnumerable<ITaxableLine> lines)
        {
            // An empty sequence, or one where no line has a tax transaction, sums to zero.
            return lines.Where(l => l.TaxTransaction != null).Sum(l => l.TaxTransaction.EffectiveTaxAmount.Value);
        }

        internal static decimal GetEffectiveTaxAmountForeignTotal(this IEnumerable<ITaxableLine> lines)
        {
            return lines.Where(l => l.TaxTransaction != null).Sum(l => l.TaxTransaction.EffectiveTaxAmountForeign);
        }

        internal static decimal GetExclusiveAmountTotal(this IEnumerable<ITaxableLine> lines)
        {
            return lines.Sum(l => l.Amount.Value);
        }

    }

}
