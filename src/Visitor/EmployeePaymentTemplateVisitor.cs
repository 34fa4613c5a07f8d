/*
 * Gathers the employee payment template carried by each PayRunEmployeeTemplateOperation it visits,
 * in visit order, and ignores every other operation. The list is never cleared, so reusing one
 * visitor adds to the same list.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

using System.Collections.Generic;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class EmployeePaymentTemplateVisitor : ApplyVisitor<IBusinessOperation>
    {
        private readonly IList<IEmployeePaymentTemplate> _employeePaymentTemplates = new List<IEmployeePaymentTemplate>();

        public IList<IEmployeePaymentTemplate> EmployeePaymentTemplates
        {
            get { return _employeePaymentTemplates; }
        }

        public override void Apply(IBusinessOperation current)
        {
            if (current is PayRunEmployeeTemplateOperation)
            {
                _employeePaymentTemplates.Add((current as PayRunEmployeeTemplateOperation).Instance);
            }
        }
    }
}
