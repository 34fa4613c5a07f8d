/*
 * Holds an adjustment amount, an optional transaction date and a settable IsResoved flag, with a
 * parameterless constructor.
 */
using System;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class Adjustment
    {
        public decimal AdjustmentAmount { get; set; }

        public DateTime? TransactionDate { get; set; }

        public bool IsResoved { get; set; }

        public Adjustment()
        {
        }
    }
}
