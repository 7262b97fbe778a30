/*
 * Records property sets and member method calls made on a dynamic copy before its type is known,
 * and replays them when the object is first cast to an interface. That cast builds the class
 * generated at run time, copies the source's properties into it, then runs the queued operations
 * in the order they were made, so queued sets override copied values. After the cast, sets and
 * reads go straight to the target. A read of a name not yet assigned returns a PendingMember,
 * whose method calls queue through ApplyToMember.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace VALNEVIK.ARLive.Dynamic
{
    internal sealed class PendingCopy : DynamicObject
    {
        private static readonly string[] NoExclusions = new string[0];

        private readonly object source;

        private readonly Dictionary<string, object> assigned = new Dictionary<string, object>(StringComparer.Ordinal);

        private readonly List<Action<object>> operations = new List<Action<object>>();

        private object target;

        public PendingCopy(object source)
        {
            this.source = source;
        }

        /// <summary>
        /// Only the first cast to an interface builds the target. Later casts return the same
        /// object and succeed only if it implements the requested type. A cast to a class before
        /// any interface cast returns false, so the cast fails.
        /// </summary>
        public override bool TryConvert(ConvertBinder binder, out object result)
        {
            if (this.target == null && binder.Type.IsInterface)
            {
                this.target = DynamicTypeFactory.NewInstance(binder.Type);
                PropertyCopier.Copy(this.source, this.target, NoExclusions);
                foreach (var operation in this.operations)
                {
                    operation(this.target);
                }

                this.operations.Clear();
            }

            result = this.target;
            return this.target != null && binder.Type.IsInstanceOfType(this.target);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            var name = binder.Name;
            if (this.target != null)
            {
                PropertyCopier.SetValue(this.target, name, value);
                return true;
            }

            // The value is remembered so that a read before the cast returns it rather than a
            // placeholder.
            this.assigned[name] = value;
            this.operations.Add(copy => PropertyCopier.SetValue(copy, name, value));
            return true;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (this.target != null)
            {
                result = PropertyCopier.GetValue(this.target, binder.Name);
                return true;
            }

            // An unassigned read before the cast gives a placeholder, not the source's value.
            if (!this.assigned.TryGetValue(binder.Name, out result))
            {
                result = new PendingMember(this, binder.Name);
            }

            return true;
        }

        /// <summary>
        /// With the target already built, the action runs at once on the member's current value.
        /// Otherwise it waits for the cast.
        /// </summary>
        public void ApplyToMember(string name, Action<object> action)
        {
            if (this.target != null)
            {
                action(PropertyCopier.GetValue(this.target, name));
                return;
            }

            this.operations.Add(copy => action(PropertyCopier.GetValue(copy, name)));
        }
    }
}
