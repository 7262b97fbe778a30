/*
 * Checks card lookups, card register and foreign-balance key lookups, custom list values and tag
 * mappings against rows inserted through the DatabaseTest helper. Child rows are seeded against
 * card 1. Stray rows point at missing cards, lists or tags, which shows which rows each repository
 * joins in and what it returns when a referenced row is absent.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Entities;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class CardTests : DatabaseTest
    {
        [Fact]
        public void CardLookupsCarryAddressesAndChildIds()
        {
            // Card 1 is a tag card owning one row in each child table. Custom field value 51
            // belongs to card 3, which has no row, and is not picked up.
            Db.Insert("Card", new { RecordId = 1, CardType = CardType.TagCard });
            Db.Insert("Card", new { RecordId = 2, CardType = CardType.CATEGORY_EMPLOYEE });
            Db.Insert("CardAddress", new { RecordId = 10, CardId = 1 });
            Db.Insert("ContactLog", new { RecordId = 20, CardId = 1 });
            Db.Insert("CardCustomListValue", new { RecordId = 30, CardRecordId = 1 });
            Db.Insert("CardTagMapping", new { RecordId = 40, CardId = 1 });
            Db.Insert("CardCustomFieldValue", new { RecordId = 50, CardId = 1 });
            Db.Insert("CardCustomFieldValue", new { RecordId = 51, CardId = 3 });
            var r = new CardQueryRepository();
            var tag = new[] { CardType.TagCard };

            // Addresses are keyed by CardAddress record id, and the other child collections hold
            // the child rows' record ids.
            var card = r.GetByIds(Context, new[] { 1 })[1];
            Assert.Equal(new[] { 10 }, card.Addresses.Keys);
            Assert.Equal(new[] { 20 }, card.ContactLogEntries);
            Assert.Equal(new[] { 30 }, card.CustomListValues);
            Assert.Equal(new[] { 40 }, card.Tags);
            Assert.Single(card.CustomFieldValues);
            // Type and id must both match: card 2 is an employee card, so the tag-card filter
            // leaves it out.
            Assert.Equal(new[] { 1 }, r.GetByCardType(Context, tag).Keys);
            Assert.Equal(new[] { 1 }, r.GetByCardTypeAndId(Context, tag, 1).Keys);
            Assert.Empty(r.GetByCardTypeAndId(Context, tag, 2));
            // This variant returns card 1 with an empty Addresses collection even though address
            // 10 belongs to it.
            Assert.Empty(r.GetCardByCardTypeAndId(Context, tag, 1)[1].Addresses);
        }

        [Fact]
        public void CardRegistersAndForeignBalancesMatchWholeKeys()
        {
            Db.Insert("CardRegister", new { RecordId = 1, CardId = 1, Year = 2024, Month = 3 });
            Db.Insert("CardRegister", new { RecordId = 2, CardId = 2, Year = 2024, Month = 4 });
            Db.Insert("CardBalanceForeign", new { RecordId = 1, CardId = 1, CurrencyId = 5 });
            Db.Insert("CardBalanceForeign", new { RecordId = 2, CardId = 2, CurrencyId = 6 });
            var registers = new CardRegisterQueryRepository();
            var balances = new CardBalanceForeignQueryRepository();

            // Every field of a key must match. (2, 2024, 3) misses register 2 because its month is
            // 4, and (1, currency 6) misses balance 1, which holds currency 5.
            Assert.Equal(new[] { 1 }, registers.GetCardRegisters(Context, new[] { new Key { CardId = 1, Year = 2024, Month = 3 }, new Key { CardId = 2, Year = 2024, Month = 3 } }).Keys);
            Assert.Equal(new[] { 2 }, balances.GetCardBalanceForeign(Context, new[] { new Key { CardId = 2, CurrencyId = 6 }, new Key { CardId = 1, CurrencyId = 6 } }).Keys);
            // An empty key list gives an empty result, while null throws ArgumentNullException.
            Assert.Empty(registers.GetCardRegisters(Context, new Key[0]));
            Assert.Empty(balances.GetCardBalanceForeign(Context, new Key[0]));
            Assert.Throws<ArgumentNullException>(() => registers.GetCardRegisters(Context, null));
            Assert.Throws<ArgumentNullException>(() => balances.GetCardBalanceForeign(Context, null));
        }

        [Fact]
        public void CustomListValuesAndTagMappingsResolveTheirLists()
        {
            // Value 2 points at list 9 and mapping 2 at tag 9, neither of which has a row; mapping
            // 3 belongs to card 2, the employee card.
            Db.Insert("CustomList", new { RecordId = 1, ListIndex = 3 });
            Db.Insert("CustomListValue", new { RecordId = 1, CustomListId = 1 });
            Db.Insert("CustomListValue", new { RecordId = 2, CustomListId = 9 });
            Db.Insert("CardCustomListValue", new { RecordId = 1, CardRecordId = 7, CustomListValueId = 1 });
            Db.Insert("Card", new { RecordId = 1, CardType = CardType.TagCard });
            Db.Insert("Card", new { RecordId = 2, CardType = CardType.CATEGORY_EMPLOYEE });
            Db.Insert("Tag", new { RecordId = 1, Tag = "VIP" });
            Db.Insert("CardTagMapping", new { RecordId = 1, CardId = 1, TagId = 1 });
            Db.Insert("CardTagMapping", new { RecordId = 2, CardId = 1, TagId = 9 });
            Db.Insert("CardTagMapping", new { RecordId = 3, CardId = 2, TagId = 1 });

            var values = new CustomListValueQueryRepository().GetAll(Context);
            var mappings = new EmployeeTagMappingQueryRepository().GetAll(Context);

            // A value whose list is missing gets ListIndex -1, and CardRecordIds comes from the
            // CardCustomListValue rows.
            Assert.Equal(3, values[1].ListIndex);
            Assert.Equal(new[] { 7 }, values[1].CardRecordIds);
            Assert.Equal(-1, values[2].ListIndex);
            // Only the mappings of tag card 1 are returned, and a missing tag yields an empty
            // TagValue rather than null.
            Assert.Equal(new[] { 1, 2 }, mappings.Keys.OrderBy(k => k));
            Assert.Equal("VIP", mappings[1].TagValue);
            Assert.Equal(string.Empty, mappings[2].TagValue);
        }
    }
}
