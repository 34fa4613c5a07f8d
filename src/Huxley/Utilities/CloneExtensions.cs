using System;
using System.Collections.Generic;
using System.Reflection;

namespace VALNEVIK.Huxley.Utilities
{
    public static class CloneExtensions
    {
        private static readonly MethodInfo MemberwiseCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A deep copy: every object reached through the source's fields (lines, amounts, lists) is
        /// copied, each once, so shared references and cycles keep their shape in the copy. Strings,
        /// types, delegates and the runtime's own value types are shared, being immutable.
        /// </summary>
        public static object CloneObject(this object source) => Copy(source, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));

        private static object Copy(object source, IDictionary<object, object> copies)
        {
            if (source == null || IsImmutable(source))
                return source;

            if (copies.TryGetValue(source, out var done))
                return done;

            var copy = MemberwiseCloneMethod.Invoke(source, null);
            copies[source] = copy;

            if (copy is Array array)
            {
                if (array.Rank == 1 && !array.GetType().GetElementType().IsPrimitive)
                {
                    for (var i = 0; i < array.Length; i++)
                        array.SetValue(Copy(array.GetValue(i), copies), i);
                }

                return copy;
            }

            for (var type = source.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.FieldType.IsPrimitive)
                        field.SetValue(copy, Copy(field.GetValue(copy), copies));
                }
            }

            return copy;
        }

        private static bool IsImmutable(object value)
        {
            var type = value.GetType();
            return type.IsPrimitive || type.IsEnum || value is string || value is MemberInfo || value is Delegate ||
                   (type.IsValueType && !type.IsGenericType && type.Assembly == typeof(object).Assembly);
        }
    }
}
