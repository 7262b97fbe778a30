namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System.Collections.Generic;
    using System.Linq;

    using VALNEVIK.ARLive.API;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;

    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

    using SD.LLBLGen.Pro.QuerySpec;

    /// <summary>
    /// The shipping method query repository.
    /// </summary>
    public class ShippingMethodQueryRepository : QueryRepositoryBase<ShippingMethodEntity, IShippingMethodProjection>
    {
        /// <summary>
        /// This method retrieves a dictionary of all Shipping Methods with their identifiers as keys.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the list of Shipping Methods.
        /// </param>
        /// <returns>
        /// A dictionary where the key is the identifier of the Shipping Methods and the value is the <see cref="IShippingMethodProjection"/>.
        /// </returns>
        public IDictionary<int, IShippingMethodProjection> GetAll(IExecutionContext executionContext)
        {
            EntityQuery<ShippingMethodEntity> query = new QueryFactory().ShippingMethod;

            return this.ExecuteQuery(executionContext, query, Map).ToDictionary();
        }

        /// <summary>
        /// This method maps a <see cref="ShippingMethodEntity"/> to an <see cref="IShippingMethodProjection"/> projection.
        /// </summary>
        /// <param name="source">
        /// The entity to be mapped.
        /// </param>
        /// <returns>
        /// An <see cref="IShippingMethodProjection"/> projection.
        /// </returns>
        public static IShippingMethodProjection Map(ShippingMethodEntity source)
        {
            return source.Copy<ShippingMethodEntity, IShippingMethodProjection, IShippingMethodProjection>();
        }
    }
}
