using System;
using VALNEVIK.ARLive.API.Entities;

namespace VALNEVIK.Huxley.API.Extensions
{
    public static class AccountingPropertiesExtensions
    {
        // The first day after the last fiscal month of the year before the current fiscal year.
        public static DateTime StartOfFinancialYear(this IAccountingProperties properties) =>
            new DateTime(properties.CurrentFiscalYear, properties.LastFiscalMonth, 1).AddMonths(1).AddYears(-1);
    }
}
