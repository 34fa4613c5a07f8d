/*
 * Builds test inputs by reflection. Make copies each property of an anonymous object onto a
 * run-time model of T, and Tree hangs a flat list of operations under one root.
 */
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace BusinessOperationProcessor.Tests
{
    internal static class Fixtures
    {
        // A run-time model of T holding the values of the anonymous object's properties.
        public static T Make<T>(object values)
        {
            var item = ARLiveDynamicType<T>.NewInstance();
            foreach (var property in values.GetType().GetProperties())
                item.GetType().GetProperty(property.Name).SetValue(item, property.GetValue(values));
            return item;
        }

        /// <summary>
        /// Children are added directly under root in argument order. Callers add deeper levels
        /// themselves through Children[i].AddChild.
        /// </summary>
        public static Tree<IBusinessOperation> Tree(IBusinessOperation root, params IBusinessOperation[] children)
        {
            var tree = new Tree<IBusinessOperation>(root);
            foreach (var child in children)
            {
                tree.AddChild(child);
            }

            return tree;
        }
    }
}
