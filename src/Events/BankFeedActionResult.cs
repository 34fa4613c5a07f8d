namespace VALNEVIK.ARLive.BusinessOperationProcessor.Events
{
    public class BankFeedActionResult
    {
        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>
        /// The year.
        /// </value>
        public int Year { get; set; }

        /// <summary>
        /// Gets or sets the month.
        /// </summary>
        /// <value>
        /// The month.
        /// </value>
        public int Month { get; set; }

        /// <summary>
        /// Gets or sets the uncoded delta.
        /// </summary>
        /// <value>
        /// A change in the number of uncoded bank transactions.
        /// </value>
        public int UncodedDelta { get; set; }

        /// <summary>
        /// Gets or sets the autocoded delta.
        /// </summary>
        /// <value>
        /// A change in the number of autocoded bank transactions.
        /// </value>
        public int AutoCodedDelta { get; set; }

        /// <summary>
        /// Gets or sets the total received delta.
        /// </summary>
        /// <value>
        /// A change in the number of received bank entries.
        /// </value>
        public int? TotalReceivedDelta { get; set; }
    }
}
