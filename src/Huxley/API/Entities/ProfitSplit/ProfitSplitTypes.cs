namespace VALNEVIK.Huxley.API.Entities.ProfitSplit
{
    public enum ProfitSplitCompanyType { None, CompanyOriginal }

    // Percentage: the allocation takes AllocationValue percent of the amount; Ratio: the allocations
    // of this type share what the percentages leave in proportion to their AllocationValue.
    public enum ProfitSplitAllocationType { Percentage, Ratio }
}
