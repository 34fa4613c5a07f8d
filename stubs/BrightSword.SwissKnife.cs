// Stands in for BrightSword.SwissKnife (its object extensions), which no package registry serves.
namespace BrightSword.SwissKnife
{
    using System;

    public static class ObjectExtensions
    {
        public static TResult Maybe<T, TResult>(this T value, Func<T, TResult> func, TResult defaultResult = default) => value == null ? defaultResult : func(value);

        public static T With<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}
