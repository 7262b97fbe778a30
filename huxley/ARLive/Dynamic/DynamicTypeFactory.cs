/*
 * Emits at run time a sealed class that implements an interface and every interface it inherits,
 * with a private field behind each property, and caches one such class per interface.
 * GetImplementation reads the concurrent cache first and builds under a lock with a second check,
 * so one interface is not built twice and the shared module is created once. Build rejects
 * anything that is not an interface and any interface with abstract ordinary methods. It gives
 * each property name a public get/set pair and adds private explicit accessors where an inherited
 * interface declares the same name with another type. It then emits a constructor that pre-fills
 * collection-like and creatable fields.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace VALNEVIK.ARLive.Dynamic
{
    internal static class DynamicTypeFactory
    {
        /// <summary>
        /// Virtual, Final and NewSlot make these sealed interface implementations that can also be
        /// called as public members. SpecialName marks them as property accessors.
        /// </summary>
        private const MethodAttributes PublicAccessor =
            MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig
            | MethodAttributes.NewSlot | MethodAttributes.SpecialName;

        /// <summary>
        /// These are the same as the public accessors but private, so they can only be reached
        /// through their interface, the way C# explicit implementations are.
        /// </summary>
        private const MethodAttributes ExplicitAccessor =
            MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig
            | MethodAttributes.NewSlot | MethodAttributes.SpecialName;

        /// <summary>
        /// Maps each interface to its generated class. Entries are added only while BuildLock is
        /// held.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Type> Implementations = new ConcurrentDictionary<Type, Type>();

        private static readonly object BuildLock = new object();

        /// <summary>
        /// Created on the first build and used only while BuildLock is held.
        /// </summary>
        private static ModuleBuilder module;

        public static object NewInstance(Type interfaceType)
        {
            return Activator.CreateInstance(GetImplementation(interfaceType));
        }

        /// <summary>
        /// The first read takes no lock. The second read inside the lock is needed because another
        /// thread may have finished building the same interface between the two. Without it a
        /// second class would be emitted for that interface. A build that throws is not cached, so
        /// the next call tries again.
        /// </summary>
        public static Type GetImplementation(Type interfaceType)
        {
            Type implementation;
            if (Implementations.TryGetValue(interfaceType, out implementation))
            {
                return implementation;
            }

            lock (BuildLock)
            {
                if (!Implementations.TryGetValue(interfaceType, out implementation))
                {
                    implementation = Build(interfaceType);
                    Implementations[interfaceType] = implementation;
                }

                return implementation;
            }
        }

        private static Type Build(Type interfaceType)
        {
            if (!interfaceType.IsInterface)
            {
                throw new ArgumentException(string.Format("{0} is not an interface.", interfaceType.FullName), "interfaceType");
            }

            // GetInterfaces returns the full inherited set, so the properties of base interfaces
            // are implemented too.
            var interfaces = new[] { interfaceType }.Concat(interfaceType.GetInterfaces()).Distinct().ToList();
            // Property accessors are special-name methods and so pass this check. Non-abstract
            // interface methods also pass. Any other method cannot be emitted as a field-backed
            // member.
            var method = interfaces.SelectMany(i => i.GetMethods()).FirstOrDefault(m => !m.IsSpecialName && m.IsAbstract);
            if (method != null)
            {
                throw new NotSupportedException(string.Format(
                    "{0} declares the method {1}; only properties can be implemented.", interfaceType.FullName, method.Name));
            }

            if (module == null)
            {
                var assembly = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("VALNEVIK.ARLive.Dynamic.Types"), AssemblyBuilderAccess.Run);
                module = assembly.DefineDynamicModule("VALNEVIK.ARLive.Dynamic.Types");
            }

            // The cache count at build time becomes a suffix, for example "IFoo_0" for the first
            // build and "IBar_1" for the next. Builds run one at a time and each adds one entry,
            // so two interfaces with the same simple name from different namespaces still get
            // distinct type names.
            var typeName = string.Format("VALNEVIK.ARLive.Dynamic.Types.{0}_{1}", interfaceType.Name, Implementations.Count);
            var typeBuilder = module.DefineType(typeName, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.Class, typeof(object));
            foreach (var implemented in interfaces)
            {
                typeBuilder.AddInterfaceImplementation(implemented);
            }

            var fields = new List<FieldBuilder>();
            // Declarations from all the interfaces are grouped by name, so a property declared on
            // both a base interface and a derived interface gets one shared implementation.
            // Indexers are left out.
            var properties = interfaces
                .SelectMany(i => i.GetProperties())
                .Where(p => p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name, StringComparer.Ordinal);

            foreach (var group in properties)
            {
                // The type of the first declaration in interface order becomes the public
                // property's type. That is the requested interface's own declaration when it has
                // one.
                var primaryType = group.First().PropertyType;
                var field = typeBuilder.DefineField("_" + group.Key, primaryType, FieldAttributes.Private);
                fields.Add(field);
                var getter = DefineGetter(typeBuilder, "get_" + group.Key, field, PublicAccessor);
                var setter = DefineSetter(typeBuilder, "set_" + group.Key, field, PublicAccessor);
                var property = typeBuilder.DefineProperty(group.Key, PropertyAttributes.None, primaryType, null);
                property.SetGetMethod(getter);
                property.SetSetMethod(setter);

                // Declarations with the primary type map onto the shared accessors. One with
                // another type gets its own field and private accessors named like a C# explicit
                // implementation. For IA.Name as string and IB.Name as int, the class has a public
                // string Name plus "Ns.IB.get_Name" backed by "_Ns.IB.Name", so the two hold
                // separate values.
                foreach (var declared in group)
                {
                    if (declared.PropertyType == primaryType)
                    {
                        Override(typeBuilder, getter, declared.GetMethod);
                        Override(typeBuilder, setter, declared.SetMethod);
                        continue;
                    }

                    var prefix = declared.DeclaringType.FullName + ".";
                    var ownField = typeBuilder.DefineField("_" + prefix + group.Key, declared.PropertyType, FieldAttributes.Private);
                    fields.Add(ownField);
                    Override(typeBuilder, DefineGetter(typeBuilder, prefix + "get_" + group.Key, ownField, ExplicitAccessor), declared.GetMethod);
                    Override(typeBuilder, DefineSetter(typeBuilder, prefix + "set_" + group.Key, ownField, ExplicitAccessor), declared.SetMethod);
                }
            }

            // The constructor receives every field, including those behind explicit accessors.
            DefineConstructor(typeBuilder, fields);
            return typeBuilder.CreateType();
        }

        /// <summary>
        /// A setter is emitted even for a get-only interface property. When the interface has no
        /// accessor of that kind, no mapping is made, and the setter stays reachable only as a
        /// public member.
        /// </summary>
        private static void Override(TypeBuilder typeBuilder, MethodBuilder body, MethodInfo declaration)
        {
            if (declaration != null)
            {
                typeBuilder.DefineMethodOverride(body, declaration);
            }
        }

        /// <summary>
        /// The emitted body loads this, reads the backing field and returns it.
        /// </summary>
        private static MethodBuilder DefineGetter(TypeBuilder typeBuilder, string name, FieldBuilder field, MethodAttributes attributes)
        {
            var getter = typeBuilder.DefineMethod(name, attributes, field.FieldType, Type.EmptyTypes);
            var il = getter.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, field);
            il.Emit(OpCodes.Ret);
            return getter;
        }

        /// <summary>
        /// The emitted body loads this and the value, then stores the value in the backing field.
        /// </summary>
        private static MethodBuilder DefineSetter(TypeBuilder typeBuilder, string name, FieldBuilder field, MethodAttributes attributes)
        {
            var setter = typeBuilder.DefineMethod(name, attributes, typeof(void), new[] { field.FieldType });
            var il = setter.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Stfld, field);
            il.Emit(OpCodes.Ret);
            return setter;
        }

        /// <summary>
        /// The constructor first calls object's constructor. Array fields get an empty array; for
        /// example, string[] gets new string[0]. Fields for which GetInitialType names a type get a
        /// new instance of it. Other fields keep their default value of null or zero.
        /// </summary>
        private static void DefineConstructor(TypeBuilder typeBuilder, IEnumerable<FieldBuilder> fields)
        {
            var constructor = typeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, Type.EmptyTypes);
            var il = constructor.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(object).GetConstructor(Type.EmptyTypes));
            foreach (var field in fields)
            {
                var fieldType = field.FieldType;
                if (fieldType.IsArray)
                {
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Ldc_I4_0);
                    il.Emit(OpCodes.Newarr, fieldType.GetElementType());
                    il.Emit(OpCodes.Stfld, field);
                    continue;
                }

                var initialType = GetInitialType(fieldType);
                if (initialType != null)
                {
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Newobj, initialType.GetConstructor(Type.EmptyTypes));
                    il.Emit(OpCodes.Stfld, field);
                }
            }

            il.Emit(OpCodes.Ret);
        }

        /// <summary>
        /// Enumerable, collection, list and their read-only forms become List&lt;T&gt;, for example
        /// IList&lt;int&gt; becomes List&lt;int&gt;. ISet&lt;T&gt; becomes HashSet&lt;T&gt;, and
        /// dictionary interfaces become Dictionary&lt;K,V&gt;. Other interfaces and value types
        /// give null. A class qualifies only if it is concrete, is not string or object, and has a
        /// public parameterless constructor.
        /// </summary>
        private static Type GetInitialType(Type propertyType)
        {
            if (propertyType.IsInterface && propertyType.IsGenericType)
            {
                var definition = propertyType.GetGenericTypeDefinition();
                var arguments = propertyType.GetGenericArguments();
                if (definition == typeof(IEnumerable<>) || definition == typeof(ICollection<>) || definition == typeof(IList<>)
                    || definition == typeof(IReadOnlyCollection<>) || definition == typeof(IReadOnlyList<>))
                {
                    return typeof(List<>).MakeGenericType(arguments);
                }

                if (definition == typeof(ISet<>))
                {
                    return typeof(HashSet<>).MakeGenericType(arguments);
                }

                if (definition == typeof(IDictionary<,>) || definition == typeof(IReadOnlyDictionary<,>))
                {
                    return typeof(Dictionary<,>).MakeGenericType(arguments);
                }

                return null;
            }

            var isCreatableClass = propertyType.IsClass && !propertyType.IsAbstract && !propertyType.IsArray
                && propertyType != typeof(string) && propertyType != typeof(object)
                && propertyType.GetConstructor(Type.EmptyTypes) != null;
            return isCreatableClass ? propertyType : null;
        }
    }
}
