/*
 * Builds a class at run time for an interface, with plain backing-field properties, and copies
 * property values into an instance of it. CloneFactory.Copy asks ARLiveDynamicType<TResult> for an
 * instance. The first request for a T makes DynamicTypeBuilder.Emit define the class in one shared
 * dynamic module under a lock, and the Type stays in that generic class's static field. Emit maps
 * each interface property to a public property, or to a private one when a same-name property of
 * another type clashes, and makes each other abstract member throw. Copy writes through the
 * setters Emit adds even for get-only properties, and reaches the private ones through the
 * interface map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace VALNEVIK.ARLive.Dynamic
{
    // A class emitted at run time that implements interface T and all its base interfaces with public
    // get/set auto-properties (a get-only interface property still gets a public setter). Emitted once per T.
    public static class ARLiveDynamicType<T>
    {
        /// <summary>
        /// A closed generic type's static initializer runs once, so Emit runs once per T. If T is
        /// not an interface, the ArgumentException surfaces as TypeInitializationException on this
        /// use and on every later use of ARLiveDynamicType&lt;T&gt;.
        /// </summary>
        private static readonly Type EmittedType = DynamicTypeBuilder.Emit(typeof(T));

        /// <summary>
        /// Emit defines no constructor, so CreateType adds a public parameterless one. Every field
        /// therefore starts at its default: false, 0 or null.
        /// </summary>
        public static T NewInstance() => (T)Activator.CreateInstance(EmittedType);
    }

    internal static class DynamicTypeBuilder
    {
        private static readonly ModuleBuilder Module = AssemblyBuilder
            .DefineDynamicAssembly(new AssemblyName("VALNEVIK.ARLive.Dynamic.Types"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("VALNEVIK.ARLive.Dynamic.Types");

        private static readonly object Sync = new object();
        /// <summary>
        /// Keeps type names unique, because DefineType rejects a repeated name. Two interfaces both
        /// named IAccount in different namespaces become ARLiveDynamic.IAccount_1 and
        /// ARLiveDynamic.IAccount_2.
        /// </summary>
        private static int _count;

        internal static Type Emit(Type contract)
        {
            if (!contract.IsInterface)
                throw new ArgumentException($"{contract} is not an interface.", nameof(contract));

            lock (Sync)
            {
                var type = Module.DefineType($"ARLiveDynamic.{contract.Name}_{++_count}", TypeAttributes.Public | TypeAttributes.Class | TypeAttributes.Sealed);
                // GetInterfaces returns every inherited interface, flattened. For
                // IGeneralAccountingEvent the list is IGeneralAccountingEvent, IBusinessEventBase,
                // IAggregateRoot. The contract comes first, so its own properties claim the public
                // names.
                var interfaces = new[] { contract }.Concat(contract.GetInterfaces()).Distinct().ToList();
                var properties = new Dictionary<string, PropertyBuilder>();
                var accessors = new Dictionary<PropertyBuilder, (MethodBuilder Get, MethodBuilder Set)>();

                foreach (var face in interfaces)
                {
                    type.AddInterfaceImplementation(face);

                    // On an interface, GetProperties returns only the members that interface
                    // declares itself, which is why each base is visited. Indexers fall through to
                    // the throwing stubs.
                    foreach (var property in face.GetProperties().Where(p => p.GetIndexParameters().Length == 0))
                    {
                        // One public property per name; a second property of the same name but another
                        // type (an interface hiding a base member) is implemented privately.
                        var key = property.Name;
                        // A same name with the same type reuses the existing builder, so two
                        // interfaces that both declare int Id share one public Id and one field.
                        if (properties.TryGetValue(key, out var existing) && existing.PropertyType != property.PropertyType)
                            key = face.FullName + "." + property.Name;

                        if (!properties.TryGetValue(key, out var builder))
                        {
                            builder = DefineProperty(type, key, property.PropertyType, key == property.Name, out var get, out var set);
                            properties[key] = builder;
                            accessors[builder] = (get, set);
                        }

                        // Each accessor the interface declares is bound as an explicit override. A
                        // get-only interface property binds only the getter, and its public setter
                        // stays outside the interface.
                        if (property.GetMethod != null) type.DefineMethodOverride(accessors[builder].Get, property.GetMethod);
                        if (property.SetMethod != null) type.DefineMethodOverride(accessors[builder].Set, property.SetMethod);
                    }

                    // Ordinary methods, indexer accessors and event accessors get throwing stubs.
                    // Default interface methods are not abstract and keep their bodies.
                    foreach (var method in face.GetMethods().Where(m => m.IsAbstract && !m.IsStatic && !IsPlainAccessor(face, m)))
                        DefineNotSupported(type, method);
                }

                return type.CreateType();
            }
        }

        private static bool IsPlainAccessor(Type face, MethodInfo method) =>
            face.GetProperties().Any(p => p.GetIndexParameters().Length == 0 && (p.GetMethod == method || p.SetMethod == method));

        /// <summary>
        /// Both accessors are defined whatever the interface declares, so every emitted property
        /// can be written through reflection.
        /// </summary>
        private static PropertyBuilder DefineProperty(TypeBuilder type, string name, Type propertyType, bool isPublic, out MethodBuilder get, out MethodBuilder set)
        {
            var field = type.DefineField("_" + name, propertyType, FieldAttributes.Private);
            var property = type.DefineProperty(name, PropertyAttributes.None, propertyType, Type.EmptyTypes);
            var attributes = (isPublic ? MethodAttributes.Public : MethodAttributes.Private) | MethodAttributes.Virtual | MethodAttributes.Final |
                             MethodAttributes.HideBySig | MethodAttributes.SpecialName | MethodAttributes.NewSlot;

            get = type.DefineMethod("get_" + name, attributes, propertyType, Type.EmptyTypes);
            var il = get.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, field);
            il.Emit(OpCodes.Ret);

            set = type.DefineMethod("set_" + name, attributes, null, new[] { propertyType });
            il = set.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Stfld, field);
            il.Emit(OpCodes.Ret);

            property.SetGetMethod(get);
            property.SetSetMethod(set);
            return property;
        }

        // Interface members other than plain properties have no data to hold: calling one throws.
        private static void DefineNotSupported(TypeBuilder type, MethodInfo method)
        {
            var parameters = method.GetParameters().Select(p => p.ParameterType).ToArray();
            var stub = type.DefineMethod(method.DeclaringType.FullName + "." + method.Name,
                MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
                method.ReturnType, parameters);
            var il = stub.GetILGenerator();
            // The exception message is the method name, e.g. "Bar" for IFoo.Bar().
            il.Emit(OpCodes.Ldstr, method.Name);
            il.Emit(OpCodes.Newobj, typeof(NotSupportedException).GetConstructor(new[] { typeof(string) }));
            il.Emit(OpCodes.Throw);
            type.DefineMethodOverride(stub, method);
        }
    }

    public static class CloneFactory
    {
        // A new ARLiveDynamicType<TResult> instance holding the values that source has for every property
        // of TInterface and its base interfaces; source need not implement TInterface, a property of the
        // same name is enough.
        public static TResult Copy<TSource, TInterface, TResult>(TSource source)
        {
            // TResult must be an interface; otherwise the call ends in
            // TypeInitializationException.
            var result = ARLiveDynamicType<TResult>.NewInstance();
            var contract = typeof(TInterface);

            // The copy is shallow: lists, arrays and nested objects pass on as the references the
            // source returns.
            foreach (var property in new[] { contract }.Concat(contract.GetInterfaces()).SelectMany(i => i.GetProperties()).Where(p => p.GetIndexParameters().Length == 0))
                Write(result, property, Read(source, property));

            return result;
        }

        /// <summary>
        /// If source implements the declaring interface, the interface PropertyInfo reaches its
        /// implementation, explicit ones included. Otherwise the public instance property of that
        /// name on source's run-time type is read. A null source, or one without such a property,
        /// throws NullReferenceException.
        /// </summary>
        private static object Read(object source, PropertyInfo property) =>
            property.DeclaringType.IsInstanceOfType(source)
                ? property.GetValue(source)
                : source.GetType().GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance).GetValue(source);

        /// <summary>
        /// The public property of that name is the default target. Example: B : A, where A declares
        /// int Code and B declares string Code. A's value must go to the private property named
        /// after A, because Invoke on the public string setter would throw ArgumentException.
        /// </summary>
        private static void Write(object target, PropertyInfo property, object value)
        {
            var type = target.GetType();
            var setter = type.GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance)?.SetMethod;

            // The interface map finds the emitted getter bound to the interface getter, and the
            // setter of that same emitted property is used, public or private.
            if (property.DeclaringType.IsInstanceOfType(target) && property.GetMethod != null)
            {
                var map = type.GetInterfaceMap(property.DeclaringType);
                var getter = map.TargetMethods[Array.IndexOf(map.InterfaceMethods, property.GetMethod)];
                setter = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).First(p => p.GetMethod == getter).SetMethod;
            }

            // A null setter throws NullReferenceException. A null value for a value-typed property
            // stores its default, and a value of the wrong type throws ArgumentException.
            setter.Invoke(target, new[] { value });
        }
    }
}
