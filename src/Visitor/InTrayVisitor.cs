/*
 * Runs the action stored for an operation's runtime type. The only entry makes
 * LinkTrinityDocumentBusinessOperation update its link, and other operations are left alone.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.BusinessOperations.SmartBills;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class InTrayVisitor : ApplyVisitor<IBusinessOperation>
    {
        private static readonly Dictionary<Type, Action<IBusinessOperation>> OperationMap =
            new Dictionary<Type, Action<IBusinessOperation>>
            {
                {typeof (LinkTrinityDocumentBusinessOperation), (t) => ((LinkTrinityDocumentBusinessOperation) t).UpdateLink()}
            };

        public override void Apply(IBusinessOperation input)
        {
            var currentType = input.GetType();
            // The lookup uses the exact runtime type, so a subclass of a mapped operation type
            // finds no entry.
            if (OperationMap.ContainsKey(currentType))
            {
                OperationMap[currentType](input);
            }
        }
    }
}
