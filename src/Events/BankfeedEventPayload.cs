using System;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    /// <summary>
    /// Bank feed event payload; each statistics entry carries deltas for one month, not totals.
    /// </summary>
    public class BankfeedEventPayload
    {
        /// <summary>
        /// Gets or sets the cdf identifier.
        /// </summary>
        /// <value>
        /// The cdf identifier.
        /// </value>
        public Guid CdfId { get; set; }

        /// <summary>
        /// Gets or sets the transaction statistics.
        /// </summary>
        /// <value>
        /// The transaction statistics grouped by month.
        /// </value>
        public BankFeedActionResult[] TransactionStatistics { get; set; }


        /// <summary>
        /// Gets or sets a datetime property of when the companyfile changed.
        /// </summary>
        /// <value>
        /// The changed at.
        /// </value>
        public DateTime ChangedAt { get; set; }

        /// <summary>
        /// The last downloaded date.
        /// </summary>
        public DateTime? LastDownloadedDate { get; set; }

    }
}
