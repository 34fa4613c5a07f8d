/*
 * Line interfaces covering ordering by LineNumber, a taxable amount paired with its tax
 * transaction, and a marker for transfer lines.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.BusinessLayer.API
{
    public interface IOrderedLine
    {
        int LineNumber { get; }
    }
    public interface ITaxableLine
    {
        IMutableAmount Amount { get; }
        ISAPITaxTransaction TaxTransaction { get; }
    }
    public interface ITransferEventLine { }
}
