namespace VALNEVIK.Huxley.API.Entities.ProfitSplit
{
    public interface IProfitSplit { }
    public interface IProfitSplitAllocation { }
}
