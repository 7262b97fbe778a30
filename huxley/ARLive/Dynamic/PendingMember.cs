/*
 * Stands for a member read from a PendingCopy before its target exists, and turns method calls on
 * it into deferred calls. For example, copy.Lines.Add(line) queues an Add on the target's Lines,
 * which runs after the cast or at once if the cast has already happened. The call itself returns
 * null. Invoke then uses the first public instance method with that name whose parameters accept
 * the arguments.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace VALNEVIK.ARLive.Dynamic
{
    internal sealed class PendingMember : DynamicObject
    {
        private readonly PendingCopy owner;

        private readonly string name;

        public PendingMember(PendingCopy owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            var methodName = binder.Name;
            // The argument array is copied so that later changes to the original array do not
            // reach the deferred call.
            var arguments = (object[])args.Clone();
            this.owner.ApplyToMember(this.name, member => Invoke(member, methodName, arguments));
            result = null;
            return true;
        }

        /// <summary>
        /// A null member value throws NullReferenceException, and no matching method throws
        /// MissingMethodException. Either one is raised when the queued call runs, not when it was
        /// written.
        /// </summary>
        private static void Invoke(object member, string methodName, object[] arguments)
        {
            if (member == null)
            {
                throw new NullReferenceException(string.Format("Cannot call {0} on a null member.", methodName));
            }

            var method = member.GetType()
                .GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && Accepts(m.GetParameters(), arguments));
            if (method == null)
            {
                throw new MissingMethodException(member.GetType().Name, methodName);
            }

            method.Invoke(member, arguments);
        }

        /// <summary>
        /// The counts must match exactly, so optional parameters and params arrays never match. A
        /// null argument fits a reference type or a Nullable type. Otherwise the runtime type must
        /// be an instance of the parameter type, so there is no numeric widening: an int argument
        /// does not fit Add(long).
        /// </summary>
        private static bool Accepts(ParameterInfo[] parameters, object[] arguments)
        {
            if (parameters.Length != arguments.Length)
            {
                return false;
            }

            for (var i = 0; i < parameters.Length; i++)
            {
                var type = parameters[i].ParameterType;
                var fits = arguments[i] == null
                    ? !type.IsValueType || Nullable.GetUnderlyingType(type) != null
                    : type.IsInstanceOfType(arguments[i]);
                if (!fits)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
