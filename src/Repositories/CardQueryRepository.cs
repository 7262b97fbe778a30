namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
	using VALNEVIK.Huxley.API.Entities;
	using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
	using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
	using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
	using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
	using SD.LLBLGen.Pro.ORMSupportClasses;
	using System.Collections.Generic;
	using VALNEVIK.ARLive.API;
	using VALNEVIK.ARLive.Dynamic;
	using System;
	using VALNEVIK.Huxley.API.Projections;
	using VALNEVIK.Huxley.API.ValueObjects;
	using SD.LLBLGen.Pro.QuerySpec;
	using System.Linq;

	/// <summary>
	/// The card query repository.
	/// </summary>
	public class CardQueryRepository : QueryRepositoryBase<CardEntity, ICardProjection>
	{
		private EntityQuery<CardEntity> GetCardQuery()
		{
			var queryFactory = new QueryFactory();
			return queryFactory.Card
				.WithPath(CardEntity.PrefetchPathCardAddresses)
				.WithPath(CardEntity.PrefetchPathContactLogs.WithInclusions(
						ContactLogFields.RecordId))
				.WithPath(CardEntity.PrefetchPathCardCustomListValues.WithInclusions(
						CardCustomListValueFields.RecordId))
				.WithPath(CardEntity.PrefetchPathCardTagMappings.WithInclusions(
						CardTagMappingFields.RecordId))
				.WithPath(CardEntity.PrefetchPathCardCustomFieldValues);
		}

		/// <summary>
		/// Gets <see cref="ICardProjection"/>s by the card ids.
		/// </summary>
		/// <param name="executionContext">The execution context.</param>
		/// <param name="ids">The card ids.</param>
		/// <returns>A dictionary of <see cref="ICardProjection"/>.</returns>
		public IDictionary<int, ICardProjection> GetByIds(
			IExecutionContext executionContext,
			int[] ids)
		{
			var query = this.GetCardQuery().Where(CardFields.RecordId.In(ids));
			return this.ExecuteQuery(executionContext, query, Map)
				.ToDictionary();
		}

		/// <summary>
		/// Get all <see cref="ICardProjection">ContactProjections</see> given the card types.
		/// </summary>
		/// <param name="executionContext">The execution context.</param>
		/// <param name="cardTypes">Array of card types.</param>
		/// <returns>A dictionary containing the contact key and <see cref="ICardProjection"/>.</returns>
		public IDictionary<int, ICardProjection> GetByCardType(
			IExecutionContext executionContext,
			CardType[] cardTypes)
		{
			var query = this.GetCardQuery().Where(CardFields.CardType.In(cardTypes));
			return this.ExecuteQuery(executionContext, query, Map).ToDictionary();
		}

		/// <summary>
		/// Get a <see cref="ICardProjection"/> by the cardType and card id.
		/// </summary>
		/// <param name="executionContext">The execution context.</param>
		/// <param name="cardTypes">Array of card types.</param>
		/// <param name="id">Card Key.</param>
		/// <returns>A <see cref="Dictionary{K,V}"/> of a single <see cref="ICardProjection"/>.</returns>
		public IDictionary<int, ICardProjection> GetByCardTypeAndId(
			IExecutionContext executionContext,
			CardType[] cardTypes,
			int id)
		{
			var query = this.GetCardQuery().Where(CardFields.RecordId == id).AndWhere(CardFields.CardType.In(cardTypes));
			return this.ExecuteQuery(executionContext, query, Map).ToDictionary();
		}

		/// <summary>
		/// Get a <see cref="ICardProjection"/> by the cardType and card id.
		/// </summary>
		/// <param name="executionContext">The execution context.</param>
		/// <param name="cardTypes">Array of card types.</param>
		/// <param name="id">Card Key.</param>
		/// <returns>A <see cref="Dictionary{K,V}"/> of a single <see cref="ICardProjection"/>.</returns>
		public IDictionary<int, ICardProjection> GetCardByCardTypeAndId(
			IExecutionContext executionContext,
			CardType[] cardTypes,
			int id)
		{
			var queryFactory = new QueryFactory();
			var query = queryFactory.Card
				.Where(CardFields.RecordId == id)
				.AndWhere(CardFields.CardType.In(cardTypes));

			return this.ExecuteQuery(executionContext, query, MapCard).ToDictionary();
		}

		/// <summary>
		/// Maps a <see cref="CardEntity"/> to a <see cref="ICardProjection"/>
		/// </summary>
		/// <param name="source"><see cref="CardEntity"/></param>
		/// <returns>The mapped <see cref="ICardProjection"/>.</returns>
		public static ICardProjection Map(CardEntity source)
		{
			var card = CloneFactory.Copy<CardEntity, ICardProjection, ICardProjection>(source);

			foreach (var address in source.CardAddresses)
			{
				card.Addresses.Add(address.RecordId, CloneFactory.Copy<CardAddressEntity, IAddress, IAddress>(address));
			}

			card.CustomFieldValues =
				source.CardCustomFieldValues.Select(a => CloneFactory.Copy<CardCustomFieldValueEntity, ICardCustomFieldValue, ICardCustomFieldValue>(a)).ToArray();
			card.ContactLogEntries = source.ContactLogs.Select(a => a.RecordId).ToArray();
			card.CustomListValues = source.CardCustomListValues.Select(a => a.RecordId).ToArray();
			card.Tags = source.CardTagMappings.Select(a => a.RecordId).ToArray();
			return card;
		}

		/// <summary>
		/// Maps a <see cref="CardEntity"/> to a <see cref="ICardProjection"/>
		/// </summary>
		/// <param name="source"><see cref="CardEntity"/></param>
		/// <returns>The mapped <see cref="ICardProjection"/>.</returns>
		public static ICardProjection MapCard(CardEntity source)
		{
			return CloneFactory.Copy<CardEntity, ICardProjection, ICardProjection>(source);
		}
	}
}
