/*
 * Tests the tax repositories. Tax codes are expected to pick up their paid and collected accounts
 * and their consolidated children. Tax tables take their flags from the Description text and
 * collect their lines. The tax-table-data check reflects whether any TaxTableData row exists.
 */
using System.Linq;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class TaxTests : DatabaseTest
    {
        [Fact]
        public void TaxCodesCarryAccountsAndConsolidatedChildren()
        {
            Db.Insert("TaxCode", new { RecordId = 1 });
            Db.Insert("TaxCode", new { RecordId = 2 });
            Db.Insert("TaxCodePaidAccount", new { RecordId = 1, TaxCodeRecordId = 1, AccountRecordId = 11 });
            Db.Insert("TaxCodeCollectedAccount", new { RecordId = 1, TaxCodeRecordId = 1, AccountRecordId = 12 });
            Db.Insert("ConsolidatedTaxCode", new { RecordId = 1, TaxCodeOwnerRecordId = 1, TaxCodeElementRecordId = 2 });
            // This consolidated row has no element, so it is expected to add nothing to code 1's
            // children.
            Db.Insert("ConsolidatedTaxCode", new { RecordId = 2, TaxCodeOwnerRecordId = 1 });

            var codes = new TaxCodeQueryRepository().GetAll(Context);

            Assert.Equal(11, codes[1].PaidAccountId);
            Assert.Equal(12, codes[1].CollectedAccountId);
            Assert.Equal(new[] { 2 }, codes[1].Children);
            // A code with no paid-account row reports 0 rather than failing.
            Assert.Equal(0, codes[2].PaidAccountId);
            Assert.Empty(codes[2].Children);
        }

        [Fact]
        public void TaxTablesTakeFlagsFromDescriptionAndReportLoadedData()
        {
            // "No Tax File Number" and "Horticultural" tables expect flat treatment, and only the
            // first expects round-down; "Tax Free Threshold" gets neither.
            Db.Insert("TaxTable", new { RecordId = 1, Description = "No Tax File Number Resident" });
            Db.Insert("TaxTable", new { RecordId = 2, Description = "Horticultural Resident" });
            Db.Insert("TaxTable", new { RecordId = 3, Description = "Tax Free Threshold" });
            Db.Insert("TaxTableLine", new { RecordId = 1, TaxTableId = 1 });
            Db.Insert("TaxTableLine", new { RecordId = 2, TaxTableId = 1 });
            var r = new TaxTableQueryRepository();
            // Tax table and line rows alone do not count; only after a TaxTableData row is added
            // does the check turn true.
            Assert.False(r.IsTaxTableDataLoaded(Context));
            Db.Insert("TaxTableData", new { RecordId = 4 });

            var tables = r.GetAll(Context).Values.OrderBy(t => t.Id).ToList();

            Assert.Equal(new[] { true, true, false }, tables.Select(t => t.FlatTaxTreatment));
            Assert.Equal(new[] { true, false, false }, tables.Select(t => t.AlwaysRoundDown));
            // Lines are grouped by TaxTableId, so table 1 has two and the others have none.
            Assert.Equal(new[] { 2, 0, 0 }, tables.Select(t => t.Lines.Count));
            Assert.True(r.IsTaxTableDataLoaded(Context));
            Assert.Equal(new[] { 4 }, new TaxTableDataQueryRepository().GetAll(Context).Keys);
        }
    }
}
