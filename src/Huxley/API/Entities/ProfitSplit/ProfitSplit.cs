/*
 * A profit split header with a fiscal year, last fiscal month and numbered allocation lines, each
 * holding a type and a value that ProfitSplitAllocationType defines how to read.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Entities.ProfitSplit
{
    public interface IProfitSplit : IAggregateRoot
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        ProfitSplitCompanyType CompanyType { get; }
        int FiscalYear { get; }
        int LastFiscalMonth { get; }
        IList<IProfitSplitAllocation> ProfitSplitAllocations { get; }
    }
    public interface IProfitSplitAllocation
    {
        int Id { get; }
        bool IsNew { get; }
        byte[] ChangeCtr { get; }
        int LineNumber { get; }
        /// <summary>
        /// Both account record ids are nullable, so an allocation can exist without either.
        /// </summary>
        int? CurrentEarningsAccountRecordId { get; }
        int? RetainedEarningsAccountRecordId { get; }
        ProfitSplitAllocationType AllocationType { get; }
        decimal AllocationValue { get; }
    }
}
