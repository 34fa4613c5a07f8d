using System;

namespace VALNEVIK.Huxley.Utilities
{
    public static class DateTimeExtensions
    {
        // Whole years from the date of birth to the given date.
        public static int GetAge(this DateTime dateOfBirth, DateTime onDate)
        {
            var age = onDate.Year - dateOfBirth.Year;
            return dateOfBirth.Date > onDate.Date.AddYears(-age) ? age - 1 : age;
        }
    }
}
