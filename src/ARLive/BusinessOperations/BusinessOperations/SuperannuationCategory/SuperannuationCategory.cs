/*
 * Immutable business operation that carries a superannuation category id and the new calculation
 * basis to set for it.
 */
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.BusinessOperations.BusinessOperations.SuperannuationCategory
{
    public class SuperannuationCategoryCalculationBasisUpdateBusinessOperation(int id, int calculationBasis) : IBusinessOperation
    {
        public int Id { get; } = id;
        public int CalculationBasis { get; } = calculationBasis;
    }
}
