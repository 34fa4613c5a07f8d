/*
 * Marker attribute with no members, allowed once per method, class, struct, constructor, property
 * or field.
 */
using System;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.ModelToEntity
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ExcludeFromCoverageAttribute : Attribute
    {
    }
}
