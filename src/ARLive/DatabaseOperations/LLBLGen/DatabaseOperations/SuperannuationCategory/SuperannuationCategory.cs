using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.DatabaseOperations.SuperannuationCategory
{
    public class SuperannuationCategoryCalculationBasisDatabaseUpdateOperation : IDatabaseCommandOperation { }
}
