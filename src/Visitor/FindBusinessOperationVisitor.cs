using System;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    /// <summary>
    /// A visitor that finds the given type of <see cref="IBusinessOperation"/> and maps the result
    /// through the given mapping
    /// </summary>
    /// <typeparam name="T">The <see cref="IBusinessOperation"/> type to find</typeparam>
    /// <typeparam name="TOut">The type that the result will get mapped into</typeparam>
    public class FindBusinessOperationVisitor<T, TOut> :
        FindOperationVisitor<T, IBusinessOperation, TOut>
        where T : class, IBusinessOperation
    {
        /// <summary>
        /// The map receives the found operation of type T and its result is what the search yields.
        /// </summary>
        public FindBusinessOperationVisitor(Func<T, TOut> map)
            : base(map)
        {
        }
    }
}
