namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    using System.Collections.Generic;
    using System.Linq;

    using VALNEVIK.ARLive.API;

    using SD.LLBLGen.Pro.ORMSupportClasses;
    using SD.LLBLGen.Pro.QuerySpec;
    using SD.LLBLGen.Pro.QuerySpec.Adapter;

    using VALNEVIK.Huxley.API.Entities;
    using VALNEVIK.Huxley.API.Enums;
    using VALNEVIK.Huxley.API.Projections;
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
    using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;

    using VALNEVIK.ARLive.API.Implementation;
    using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
    using System;

    /// <summary>
    /// The sale query repository.
    /// </summary>
    public class SaleQueryRepository : QueryRepositoryBase<BusinessEventEntity, IBusinessEventBase>
    {
        /// <summary>
    /// This method checks if there are any sales for the specified card.
    /// </summary>
    /// <param name="executionContext">
    /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the contact data records.
    /// </param>
    /// <param name="cardId">
    /// The ID of the card to check for sales.
    /// </param>
    /// <returns>
    /// True if there are sales for the specified card; otherwise, false.
    /// </returns>
        public bool AreThereAnySalesForCard(IExecutionContext executionContext, int cardId)
        {
            var condition = (BusinessEventFields.Type == BusinessEventOfType.SaleOrder)
                            .And(BusinessEventFields.CardId == cardId);

            var query = new QueryFactory().BusinessEvent.Select(BusinessEventFields.RecordId).Any(condition);

            return query.Exists(executionContext);
        }

        /// <summary>
        /// This method checks if there are any sales.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> instance containing the data necessary to retrieve the contact data records.
        /// </param>
        /// <returns>
        /// True if there are sales; otherwise, false.
        /// </returns>
        public bool AreThereAnySales(IExecutionContext executionContext)
        {
            Predicate condition = (BusinessEventFields.Type == BusinessEventOfType.SaleOrder);

            QueryFactory qf = new QueryFactory();
            var query = qf.BusinessEvent.Select(BusinessEventFields.RecordId).Any(condition);
            return query.Exists(executionContext);
        }

        /// <summary>
        /// This method retrieves the last payment settlement date associated with the specified sale event.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> containing the data necessary to retrieve the last payment settlement date.
        /// </param>
        /// <param name="saleEventId">
        /// The ID of the sale event for which to retrieve the last payment settlement date.
        /// </param>
        /// <returns>
        /// The <see cref="DateTime"/> representing the last payment settlement date associated with the specified sale event.
        /// </returns>
        public DateTime GetLastPaymentSettlementDate(IExecutionContext executionContext, int saleEventId)
        {
            if (saleEventId == 0)
            {
                return DateTime.MinValue;
            }

            // Query to find the latest payment
            var factory = new QueryFactory();
            DynamicQuery query = factory.Create()
                    .From(factory.BusinessEvent.InnerJoin(BusinessEventLineEntity.Relations.BusinessEventEntityUsingParentBusinessEventId))
                    .Where(BusinessEventLineFields.SaleEventId == saleEventId)
                    .AndWhere(BusinessEventLineFields.Type.In(
                               BusinessEventLineTypes.ReceiveObjectWithProjectionReceipt,
                               BusinessEventLineTypes.ReceiveObjectWithCashReceipt))
                    .Select(BusinessEventFields.DateOccurred.Max());

            using (var context = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (var adapter = new HuxleyAdapter(context.DbConnection))
            {
                var latestDate = adapter.FetchScalar<DateTime?>(query);
                return latestDate ?? DateTime.MinValue;
            }
        }

        /// <summary>
        /// This method retrieves a mapping of details required for a payment validation transaction for each invoice identifier provided.
        /// </summary>
        /// <param name="executionContext">
        /// The <see cref="IExecutionContext"/> containing the data necessary to retrieve the comment details.
        /// </param>
        /// <param name="invoiceIds">
        /// The list of invoice identifiers for which to retrieve the details.
        /// </param>
        /// <returns>
        /// A mapping of details required for a payment validation transaction for each invoice identifier provided.
        /// </returns>
        public IDictionary<int, PaymentValidationTransactionDetail> GetInvoiceCommentDetails(IExecutionContext executionContext, IList<int> invoiceIds)
        {
            if (invoiceIds == null || !invoiceIds.Any())
            {
                return new Dictionary<int, PaymentValidationTransactionDetail>();
            }

            var qf = new QueryFactory();

            EntityQuery<BusinessEventEntity> query = qf.BusinessEvent
                                                 .Where(BusinessEventFields.Type == BusinessEventOfType.SaleOrder)
                                                 .AndWhere(BusinessEventFields.RecordId.In(invoiceIds))
                                                 .WithPath(BusinessEventEntity.PrefetchPathCard
                                                 .WithInclusions(CardFields.IsIndividual));

            return this.FetchQueryEntity(executionContext, query).ToDictionary(a => a.RecordId, a =>
            {
                var cachedAmount = a.CachedAmount.GetValueOrDefault();
                var taxAmount = a.CachedTaxAmount.GetValueOrDefault();
                var accountedInvoiceAmount = cachedAmount + taxAmount - a.AppliedAmount.GetValueOrDefault() - a.AllocatedAmount.GetValueOrDefault();

                var totalInvoiceAmount = cachedAmount + taxAmount;

                var invoiceStatus = accountedInvoiceAmount > 0 ? "Open" : accountedInvoiceAmount == 0 ? "Closed" : "Credit";

                return new PaymentValidationTransactionDetail()
                {
                    InvoiceId = a.RecordId,
                    Comment = a.Comment,
                    InvoiceNumber = a.Description,
                    Amount = accountedInvoiceAmount,
                    TotalAmount = totalInvoiceAmount,
                    CustomerType = a.Card != null && a.Card.IsIndividual ? "B2C" : "B2B",
                    InvoiceStatus = invoiceStatus
                };
            });
        }
    }
}
