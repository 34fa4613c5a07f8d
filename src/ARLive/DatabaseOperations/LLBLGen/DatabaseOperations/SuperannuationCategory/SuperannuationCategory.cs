/*
 * Immutable database command that carries a superannuation category id and its new calculation
 * basis.
 */
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.DatabaseOperations.SuperannuationCategory
{
    public record SuperannuationCategoryCalculationBasisDatabaseUpdateOperation(int Id, int CalculationBasis) : IDatabaseCommandOperation;
}
