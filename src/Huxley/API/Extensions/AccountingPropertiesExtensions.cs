using System;
using VALNEVIK.ARLive.API.Entities;

namespace VALNEVIK.Huxley.API.Extensions
{
    public static class AccountingPropertiesExtensions
    {
        public static DateTime StartOfFinancialYear(this IAccountingProperties properties) =>
            StartOfFinancialYear(properties.CurrentFiscalYear, properties.LastFiscalMonth);

        // The first day after the last fiscal month of the year before the fiscal year.
        public static DateTime StartOfFinancialYear(int fiscalYear, int lastFiscalMonth) =>
            new DateTime(fiscalYear, lastFiscalMonth, 1).AddMonths(1).AddYears(-1);
    }
}
