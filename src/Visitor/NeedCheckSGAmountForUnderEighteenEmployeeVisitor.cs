/*
 * Sets a flag when a NeedCheckSGAmountForUnderEighteenEmployeeOperation has an employee younger
 * than 18 at the pay run's period end. Each matching operation overwrites the flag, so the last
 * one visited decides, and it stays false when none is visited.
 */
using VALNEVIK.ARLive.BusinessOperations;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.Utilities.Core;

using System;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessOperationProcessor.Visitor
{
    public class NeedCheckSGAmountForUnderEighteenEmployeeVisitor : ApplyVisitor<IBusinessOperation>
    {
        public bool NeedCheckSGAmountForUnderEighteenEmployee { get; private set; }

        public override void Apply(IBusinessOperation current)
        {
            var operation = current as NeedCheckSGAmountForUnderEighteenEmployeeOperation;
            if (operation != null)
            {
                var underEighteenEmployeePayrollDetails = operation.EmployeePayrollDetails.Values.Where(employeePayrollDetail => IsEmployeeAgeUnderEighteen(employeePayrollDetail, operation.PayRun.PayPeriodEnd));
                NeedCheckSGAmountForUnderEighteenEmployee = underEighteenEmployeePayrollDetails.Count() > 0;
            }
        }

        /// <summary>
        /// An employee with no date of birth counts as not under 18. Age is measured at the pay
        /// period end, not at the current date.
        /// </summary>
        private bool IsEmployeeAgeUnderEighteen(VALNEVIK.Huxley.API.Projections.IEmployeePayrollDetailProjection employeePayrollDetail, DateTime payPeriodEnd)
        {
            if (employeePayrollDetail.DateOfBirth.HasValue)
            {
                return employeePayrollDetail.DateOfBirth.Value.GetAge(payPeriodEnd) < 18;
            }
            return false;
        }
    }
}
