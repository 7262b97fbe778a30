/*
 * Reads superannuation data for employees, both per payment event line and per employee card, and
 * turns the fetched LLBLGen entity graphs into projection objects. BuildQuery holds the
 * line-rooted query: it filters lines by type and prefetches each line's payroll category and its
 * business event's card, with the card's payroll detail, fund, live card registration and index-1
 * address. GetAll and GetEmployeeDetailsForPaySuper run that query through the inherited
 * ExecuteQuery with Map and key the results by line id. GetEmployeeRegistrationByCardId builds a
 * card-rooted query with the same card prefetches and maps it with MapCard. Map expects the card
 * and a payroll detail to exist, while MapCard tolerates any of the related records being absent.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.ARLive.Extensions;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.API.ValueObjects;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    /// <summary>
    /// The generic arguments name the root entity and the projection type that the inherited query
    /// helpers work with.
    /// </summary>
    public class PaySuperEmployeeRegistrationQueryRepository : QueryRepositoryBase<EmployeePaymentEventLineEntity, IPaySuperEmployeeProjection>
    {
        public IDictionary<int, IPaySuperEmployeeProjection> GetAll(IExecutionContext executionContext)
        {
            var query = BuildQuery();
            // Each fetched line entity is passed through Map to build one projection.
            var records = ExecuteQuery(executionContext, query, Map);
            // The dictionary key is the line's RecordId, copied into EmployeePaymentEventLineId by
            // Map; ToDictionary throws if two projections carry the same id.
            return records.ToDictionary(a => a.EmployeePaymentEventLineId, a => a);
        }

        public IDictionary<int, IPaySuperEmployeeProjection> GetEmployeeDetailsForPaySuper(IExecutionContext executionContext, int[] employeePaymentEventLineIds)
        {
            // The id filter is added to the type filter from BuildQuery, so a requested id whose
            // line has another type is simply missing from the result.
            var query = BuildQuery().Where(EmployeePaymentEventLineFields.RecordId.In(employeePaymentEventLineIds));
            var records = ExecuteQuery(executionContext, query, Map);
            return records.ToDictionary(a => a.EmployeePaymentEventLineId, a => a);
        }

        public IPaySuperEmployeeRegistrationProjection GetEmployeeRegistrationByCardId(
            IExecutionContext executionContext,
            int cardId)
        {
            var qf = new QueryFactory();

            // Both conditions must hold, so a cardId that belongs to a non-employee card yields no
            // row and the method returns null. WithInclusions limits each prefetched entity to the
            // listed fields, which are the ones MapCard reads.
            var query = qf.Card
                .Where(CardFields.RecordId == cardId)
                .AndWhere(CardFields.CardType.In(new[] { CardType.CATEGORY_EMPLOYEE }))
                .WithPath(CardEntity.PrefetchPathEmployeePayrollDetails
                    .WithInclusions(
                        EmployeePayrollDetailFields.Gender,
                        EmployeePayrollDetailFields.DateOfBirth,
                        EmployeePayrollDetailFields.TaxFileNumber,
                        EmployeePayrollDetailFields.SuperannuationFundMembershipNumber)
                    .WithSubPath(EmployeePayrollDetailEntity.PrefetchPathSuperannuationFund
                        .WithInclusions(
                            SuperannuationFundFields.RecordId,
                            SuperannuationFundFields.SuperProductId,
                            SuperannuationFundFields.SuperProductName,
                            SuperannuationFundFields.SuperProductAbn,
                            SuperannuationFundFields.EmployerMembershipNumber,
                            SuperannuationFundFields.SuperFundIdentifier,
                            SuperannuationFundFields.FundType)))
                .WithPath(CardEntity.PrefetchPathLiveCardRegistrations
                    .WithInclusions(
                        LiveCardRegistrationFields.RecordId,
                        LiveCardRegistrationFields.ChangeCtr,
                        LiveCardRegistrationFields.RegistrationId,
                        LiveCardRegistrationFields.CardInfoHash))
                .WithPath(CardEntity.PrefetchPathCardAddresses
                    .WithFilter(CardAddressFields.AddressIndex == 1)
                    .WithSubPath(CardAddressEntity.PrefetchPathAddress));

            // The RecordId filter matches at most one card, so FirstOrDefault either returns it or
            // null.
            var card = FetchQueryEntity<CardEntity>(executionContext, query).FirstOrDefault();
            if (card == null)
            {
                return null;
            }

            // Not-found cards return null before mapping, so MapCard always receives a fetched
            // card here.
            return MapCard(card);
        }

        private EntityQuery<EmployeePaymentEventLineEntity> BuildQuery()
        {
            var qf = new QueryFactory();
            // Only lines of these three event types are selected. The card fields are narrowed to
            // the four that Map copies, and the nested prefetches mirror the card-rooted query so
            // that both mappers see the same shape of data.
            var query = qf.EmployeePaymentEventLine
                            .Where(EmployeePaymentEventLineFields.Type.In(
                                EmployeePaymentEventTypes.PayrollSuperannuation,
                                EmployeePaymentEventTypes.TerminationPayment,
                                EmployeePaymentEventTypes.AccruedLeave))
                            .WithPath(EmployeePaymentEventLineEntity.PrefetchPathPayrollCategory
                              .WithInclusions(
                                  PayrollCategoryFields.Type,
                                  PayrollCategoryFields.ContributionBasis))
                            .WithPath(EmployeePaymentEventLineEntity.PrefetchPathBusinessEvent
                                .WithSubPath(BusinessEventEntity.PrefetchPathCard
                                    .WithInclusions(
                                        CardFields.RecordId,
                                        CardFields.Name2,
                                        CardFields.Name,
                                        CardFields.CardIdentifier)
                                    .WithSubPath(CardEntity.PrefetchPathEmployeePayrollDetails
                                        .WithInclusions(
                                        EmployeePayrollDetailFields.Gender,
                                        EmployeePayrollDetailFields.DateOfBirth,
                                        EmployeePayrollDetailFields.TaxFileNumber,
                                        EmployeePayrollDetailFields.SuperannuationFundMembershipNumber)
                                        .WithSubPath(EmployeePayrollDetailEntity.PrefetchPathSuperannuationFund
                                        .WithInclusions(
                                            SuperannuationFundFields.RecordId,
                                            SuperannuationFundFields.SuperProductId,
                                            SuperannuationFundFields.SuperProductName,
                                            SuperannuationFundFields.SuperProductAbn,
                                            SuperannuationFundFields.EmployerMembershipNumber,
                                            SuperannuationFundFields.SuperFundIdentifier,
                                            SuperannuationFundFields.FundType)))
                                    .WithSubPath(CardEntity.PrefetchPathLiveCardRegistrations
                                        .WithInclusions(
                                            LiveCardRegistrationFields.RecordId,
                                            LiveCardRegistrationFields.ChangeCtr,
                                            LiveCardRegistrationFields.RegistrationId,
                                            LiveCardRegistrationFields.CardInfoHash))
                                    .WithSubPath(CardEntity.PrefetchPathCardAddresses
                                        .WithFilter(CardAddressFields.AddressIndex == 1)
                                        .WithSubPath(CardAddressEntity.PrefetchPathAddress))
                            ));
            return query;
        }

        /// <summary>
        /// Copy first fills the projection from the line entity, then the lines below overwrite or
        /// add values taken from the related entities.
        /// </summary>
        public static IPaySuperEmployeeProjection Map(EmployeePaymentEventLineEntity source)
        {
            var employeeProjection = source.Copy<EmployeePaymentEventLineEntity, IPaySuperEmployeeProjection, IPaySuperEmployeeProjection>();
            // The line id is set explicitly because callers use it as the dictionary key.
            employeeProjection.EmployeePaymentEventLineId = source.RecordId;

            // No null check: a line whose business event or card was not fetched throws a
            // NullReferenceException here.
            var card = source.BusinessEvent.Card;
            employeeProjection.CardId = card.RecordId;
            employeeProjection.FirstName = card.Name2;
            employeeProjection.LastName = card.Name;
            employeeProjection.CardIdentifier = card.CardIdentifier;

            // The stored category type is cast to the enum without a range check, so an unknown
            // number passes through as an undefined enum value.
            employeeProjection.PayrollCategoryType = (PayrollCategoryType)source.PayrollCategory.Type;
            // When ContributionBasis is null, PayrollContributionsBasis keeps whatever value Copy
            // left in it.
            if (source.PayrollCategory.ContributionBasis != null)
                employeeProjection.PayrollContributionsBasis = employeeProjection.PayrollCategoryType.GetSuperannuationContributionBasis(source.PayrollCategory.ContributionBasis);
            // First throws InvalidOperationException if the card has no payroll detail, whereas
            // MapCard uses FirstOrDefault and skips these fields.
            var employeePayrollDetail = card.EmployeePayrollDetails.First();
            employeeProjection.Gender = (Gender)employeePayrollDetail.Gender;
            employeeProjection.DateOfBirth = employeePayrollDetail.DateOfBirth;
            employeeProjection.TaxFileNumber = employeePayrollDetail.TaxFileNumber;
            employeeProjection.EmployeeMemberNumber = employeePayrollDetail.SuperannuationFundMembershipNumber;

            // A missing fund leaves all fund fields unset; unlike MapCard, this path also records
            // the fund's RecordId as SuperannuationFundId.
            var superannuationFund = employeePayrollDetail.SuperannuationFund;
            if (superannuationFund != null)
            {
                employeeProjection.SuperannuationFundId = superannuationFund.RecordId;
                employeeProjection.SuperProductId = superannuationFund.SuperProductId;
                employeeProjection.SuperProductName = superannuationFund.SuperProductName;
                employeeProjection.SuperProductAbn = superannuationFund.SuperProductAbn;
                employeeProjection.EmployerMemberNumber = superannuationFund.EmployerMembershipNumber;
                employeeProjection.FundType = (SuperannuationFundType)superannuationFund.FundType;
                employeeProjection.SuperFundIdentifier = superannuationFund.SuperFundIdentifier;
            }

            // If the card has several live registrations, only the first one fetched is copied.
            var liveCardRegistrationEntity = card.LiveCardRegistrations.FirstOrDefault();
            if (liveCardRegistrationEntity != null)
            {
                employeeProjection.LiveCardRegistrationProjection = liveCardRegistrationEntity
                    .Copy<LiveCardRegistrationEntity, ILiveCardRegistrationProjection, ILiveCardRegistrationProjection>();
            }

            // The prefetch keeps only addresses with AddressIndex 1, so this picks that address
            // when present. Address itself is not null-checked here, unlike in MapCard.
            var cardAddressEntity = card.CardAddresses.FirstOrDefault();
            if (cardAddressEntity != null)
            {
                employeeProjection.Address = cardAddressEntity.Address.Copy<AddressEntity, IAddress, IAddress>();
            }

            return employeeProjection;
        }

        /// <summary>
        /// Builds the projection field by field on a fresh instance instead of copying from the
        /// entity, and null-checks every related collection and entity so a card with no payroll
        /// detail, fund, registration or address still maps.
        /// </summary>
        public static IPaySuperEmployeeRegistrationProjection MapCard(CardEntity card)
        {
            // NewInstance gives an empty projection; any field not assigned below keeps its
            // default.
            var model = ARLiveDynamicType<IPaySuperEmployeeRegistrationProjection>.NewInstance();
            model.CardId = card.RecordId;
            model.FirstName = card.Name2;
            model.LastName = card.Name;
            model.CardIdentifier = card.CardIdentifier;

            // The null-conditional covers a collection that was never populated as well as an
            // empty one.
            var employeePayrollDetail = card.EmployeePayrollDetails?.FirstOrDefault();
            if (employeePayrollDetail != null)
            {
                model.Gender = (Gender)employeePayrollDetail.Gender;
                model.DateOfBirth = employeePayrollDetail.DateOfBirth;
                model.TaxFileNumber = employeePayrollDetail.TaxFileNumber;
                model.EmployeeMemberNumber = employeePayrollDetail.SuperannuationFundMembershipNumber;

                var superannuationFund = employeePayrollDetail.SuperannuationFund;
                // Without a fund, the projection keeps only the member-level fields set above.
                if (superannuationFund != null)
                {
                    model.SuperProductId = superannuationFund.SuperProductId;
                    model.SuperProductName = superannuationFund.SuperProductName;
                    model.SuperProductAbn = superannuationFund.SuperProductAbn;
                    model.EmployerMemberNumber = superannuationFund.EmployerMembershipNumber;
                    // FundType is cast to the enum without validation, the same as in Map.
                    model.FundType = (SuperannuationFundType)superannuationFund.FundType;
                    model.SuperFundIdentifier = superannuationFund.SuperFundIdentifier;
                }
            }

            // As in Map, only the first registration is copied when several exist.
            var liveCardRegistrationEntity = card.LiveCardRegistrations?.FirstOrDefault();
            if (liveCardRegistrationEntity != null)
            {
                model.LiveCardRegistrationProjection = liveCardRegistrationEntity
                    .Copy<LiveCardRegistrationEntity, ILiveCardRegistrationProjection, ILiveCardRegistrationProjection>();
            }

            var cardAddressEntity = card.CardAddresses?.FirstOrDefault();
            // Both the card address and its prefetched Address entity must exist before copying;
            // otherwise Address stays unset.
            if (cardAddressEntity?.Address != null)
            {
                model.Address = cardAddressEntity.Address.Copy<AddressEntity, IAddress, IAddress>();
            }

            return model;
        }
    }
}
