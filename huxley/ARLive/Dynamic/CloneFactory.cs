/*
 * Copies an object's matching properties into a new instance. The two typed Copy overloads without
 * a seed build TImpl through the class generated at run time, so TImpl must be an interface. They
 * then run PropertyCopier, skipping the excluded names. The seed overload copies into whatever the
 * callback returns. The untyped Copy returns a PendingCopy, whose target type is chosen later by a
 * cast.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace VALNEVIK.ARLive.Dynamic
{
    public static class CloneFactory
    {
        private static readonly string[] NoExclusions = new string[0];

        public static TI Copy<TS, TI, TImpl>(this TS source) where TImpl : class, TI
        {
            return Copy<TS, TI, TImpl>(source, new Expression<Func<TS, object>>[0]);
        }

        public static TI Copy<TS, TI, TImpl>(this TS source, params Expression<Func<TS, object>>[] exclude) where TImpl : class, TI
        {
            if (source == null)
            {
                return default(TI);
            }

            var target = ARLiveDynamicType<TImpl>.NewInstance();
            PropertyCopier.Copy(source, target, MemberNames(exclude));
            return target;
        }

        /// <summary>
        /// The seed is called even when source is null. A null source or a null seed result returns
        /// the seed's result without any copying.
        /// </summary>
        public static TI Copy<TS, TI, TImpl>(this TS source, Func<TI> seed) where TImpl : class, TI
        {
            var target = seed();
            if (source != null && target != null)
            {
                PropertyCopier.Copy(source, target, NoExclusions);
            }

            return target;
        }

        public static dynamic Copy(object source)
        {
            return source == null ? null : new PendingCopy(source);
        }

        /// <summary>
        /// Convert nodes are stripped because a value-type property boxed to object arrives as
        /// Convert(x.Id), which still yields "Id". Only the last member name is kept: x =&gt;
        /// x.Parent.Name yields "Name" and excludes any target property named Name. Anything other
        /// than a member access, such as a method call, throws ArgumentException.
        /// </summary>
        private static ICollection<string> MemberNames<TS>(IEnumerable<Expression<Func<TS, object>>> expressions)
        {
            var names = new HashSet<string>(StringComparer.Ordinal);
            foreach (var expression in expressions)
            {
                var body = expression.Body;
                while (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked)
                {
                    body = ((UnaryExpression)body).Operand;
                }

                var member = body as MemberExpression;
                if (member == null)
                {
                    throw new ArgumentException("An exclusion must name a property, e.g. x => x.Name.", "exclude");
                }

                names.Add(member.Member.Name);
            }

            return names;
        }
    }
}
