/*
 * Forces a supplied row-version value into an entity's ChangeCtr field and returns the same
 * entity, so the call can be chained.
 */
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public static class RowVersionExtensions
    {
        public static TEntity Map<TEntity>(this TEntity entity, byte[] changeCtr)
            where TEntity : CommonEntityBase
        {
            // A null counter leaves the field as it was; ToArray gives each argument its own copy.
            if (changeCtr != null)
            {
                entity.Fields["ChangeCtr"].ForcedCurrentValueWrite(changeCtr.ToArray(), changeCtr.ToArray());
            }
            return entity;
        }
    }
}
