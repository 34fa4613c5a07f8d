// Stands in for BrightSword.SwissKnife (its object extensions), which no package registry serves.
namespace BrightSword.SwissKnife
{
    using System;

    public static class ObjectExtensions
    {
        // A missing value gives null, or the default the caller names.
        public static TResult? Maybe<T, TResult>(this T value, Func<T, TResult?> func) where TResult : struct => value == null ? null : func(value);

        public static TResult? Maybe<T, TResult>(this T value, Func<T, TResult> func) where TResult : struct => value == null ? null : func(value);

        public static TResult Maybe<T, TResult>(this T value, Func<T, TResult> func, TResult defaultResult) => value == null ? defaultResult : func(value);

        public static T With<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}
