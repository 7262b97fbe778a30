/*
 * Checks lookup repositories: company default forms, custom invoice templates, form payment
 * settings, categories and several reference lists. Each clash check takes a record id and a value
 * and reports whether some other row already holds that value, so a row never clashes with itself.
 */
using System;
using System.Linq;
using System.Text;
using VALNEVIK.ARLive.QueryRepository.Repositories;
using VALNEVIK.ARLive.QueryRepository.Tests.Support;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Enums;
using Xunit;

namespace VALNEVIK.ARLive.QueryRepository.Tests
{
    public class LookupTests : DatabaseTest
    {
        [Fact]
        public void CompanyDefaultFormsReadByTypeAndDetectTypeClash()
        {
            Db.Insert("CompanyDefaultForm", new { RecordId = 1, FormType = 4 });
            Db.Insert("CompanyDefaultForm", new { RecordId = 2, FormType = 5 });
            var repository = new CompanyDefaultFormQueryRepository();

            Assert.Equal(new[] { 1, 2 }, repository.GetAll(Context).Keys.OrderBy(k => k));
            Assert.Equal(2, ((IEntity)repository.GetByFormType(Context, (CompanyDefaultFormType)5)).Id);
            Assert.Null(repository.GetByFormType(Context, (CompanyDefaultFormType)6));
            // Record 1 itself holds form type 4, so checking with its own id reports no clash.
            Assert.False(repository.AnyCompanyDefaultFormFormTypeExists(Context, 1, 4));
            // For id 3, form type 4 is already taken by record 1.
            Assert.True(repository.AnyCompanyDefaultFormFormTypeExists(Context, 3, 4));
            Assert.False(repository.AnyCompanyDefaultFormFormTypeExists(Context, 3, 6));
        }

        [Fact]
        public void GetInvoiceTemplateContentsReadsNamedInvoiceFormsWithData()
        {
            Db.Insert("CustomForm", new { RecordId = 1, FormName = "A", FormCategory = 3, FormData = Encoding.UTF8.GetBytes("<a/>") });
            Db.Insert("CustomForm", new { RecordId = 2, FormName = "B", FormCategory = 2, FormData = new byte[] { 1 } });
            Db.Insert("CustomForm", new { RecordId = 3, FormName = "C", FormCategory = 3 });
            Db.Insert("CustomForm", new { RecordId = 4, FormName = "D", FormCategory = 3, FormData = new byte[0] });
            Db.Insert("CustomForm", new { RecordId = 5, FormName = "E", FormCategory = 3, FormData = new byte[] { 2 } });
            var repository = new CustomFormQueryRepository();
            var names = new[] { "A", "B", "C", "D" };

            // Only category 3 forms with FormData are returned, keyed by name: B is in another
            // category, C has no data and E wasn't asked for, while D's empty byte array still
            // counts.
            var contents = repository.GetInvoiceTemplateContents(Context, names);
            var strings = repository.GetInvoiceTemplateContentsAsString(Context, names);

            Assert.Equal(new[] { "A", "D" }, contents.Keys.OrderBy(k => k));
            Assert.Equal(Encoding.UTF8.GetBytes("<a/>"), contents["A"]);
            Assert.Empty(contents["D"]);
            // The string variant gives a single entry: D's empty content isn't included, and A's
            // UTF-8 bytes come back as the same text.
            Assert.Equal("<a/>", Assert.Single(strings).Value);
            // A null name list gives an empty result rather than an exception.
            Assert.Empty(repository.GetInvoiceTemplateContents(Context, null));
            Assert.Empty(repository.GetInvoiceTemplateContentsAsString(Context, new string[0]));
            Db.Insert("CustomForm", new { RecordId = 6, FormName = "A", FormCategory = 3, FormData = new byte[] { 3 } });
            // A second category 3 form named A makes two results share one name, and the
            // name-keyed fetch throws ArgumentException.
            Assert.Throws<ArgumentException>(() => repository.GetInvoiceTemplateContents(Context, names));
        }

        [Fact]
        public void GetFormPaymentSettingsIsNullWithoutRow()
        {
            var repository = new FormPaymentSettingsQueryRepository();

            // With no row the settings are null rather than a default object.
            Assert.Null(repository.GetFormPaymentSettings(Context));
            Db.Insert("FormPaymentSetting", new { RecordId = 1 });
            Assert.NotNull(repository.GetFormPaymentSettings(Context));
        }

        [Fact]
        public void CategoriesDeriveIsActiveAndDetectNumberClash()
        {
            Db.Insert("Category", new { RecordId = 1, CategoryNumber = "C1", IsInactive = true });
            Db.Insert("Category", new { RecordId = 2, CategoryNumber = "C2", IsInactive = false });
            Db.Insert("Category", new { RecordId = 3, CategoryNumber = "C3" });
            var repository = new CategoryQueryRepository();

            var categories = repository.GetAll(Context);

            // Ordered by id: category 1 has IsInactive true and so is inactive, while category 2
            // (false) and category 3 (no value) read as active.
            Assert.Equal(new[] { false, true, true }, categories.OrderBy(c => c.Key).Select(c => c.Value.IsActive));
            Assert.False(repository.AnyCategoryIdentifierExists(Context, 1, "C1"));
            // C1 belongs to record 1, so checking it for record 2 reports a clash.
            Assert.True(repository.AnyCategoryIdentifierExists(Context, 2, "C1"));
            Assert.False(repository.AnyCategoryIdentifierExists(Context, 2, "C9"));
        }

        [Fact]
        public void ReferenceListsReadAllOrTheGivenIds()
        {
            foreach (var table in new[] { "ShippingMethod", "ReferralSource", "Currency", "PaymentMethod" })
            {
                Db.Insert(table, new { RecordId = 1 });
                Db.Insert(table, new { RecordId = 2 });
                Db.Insert(table, new { RecordId = 3 });
            }

            Assert.Equal(new[] { 1, 2, 3 }, new ShippingMethodQueryRepository().GetAll(Context).Keys.OrderBy(k => k));
            Assert.Equal(new[] { 1, 2, 3 }, new ReferralSourceQueryRepository().GetAll(Context).Keys.OrderBy(k => k));
            // Ids 1 and 3 exist and 9 does not, so two currencies come back; missing ids are
            // skipped, not an error.
            Assert.Equal(2, new CurrencyQueryRepository().GetCurrencyByIds(Context, new[] { 1, 3, 9 }).Count());
            Assert.Empty(new CurrencyQueryRepository().GetCurrencyByIds(Context, new int[0]));
            Assert.Single(new PaymentMethodQueryRepository().GetPaymentMethodByIds(Context, new[] { 2 }));
            Assert.Empty(new PaymentMethodQueryRepository().GetPaymentMethodByIds(Context, new int[0]));
        }
    }
}
