/*
 * Fetches stored form templates of category 3 by name and returns their binary content. A second
 * method decodes that content to UTF-8 text. The text method calls the binary one, so both share
 * the same filtering, and both return dictionaries keyed by form name.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.API;
using VALNEVIK.ARLive.QueryRepository.Repositories.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.FactoryClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using SD.LLBLGen.Pro.QuerySpec.Adapter;

namespace VALNEVIK.ARLive.QueryRepository.Repositories
{
    public class CustomFormQueryRepository : QueryRepositoryBase<CustomFormEntity, ICustomForm>
    {
        /// <summary>
        /// Get invoice template contents for multiple template names.
        /// Only retrieves FormCategory = 3 (Invoice) forms.
        /// </summary>
        public IDictionary<string, byte[]> GetInvoiceTemplateContents(IExecutionContext executionContext, IList<string> templateNames)
        {
            // Null or empty input short-circuits to an empty dictionary without opening a
            // connection.
            if (templateNames == null || !templateNames.Any())
            {
                return new Dictionary<string, byte[]>();
            }

            // A row must match one of the names, have category 3 and carry form data. Names with
            // no matching row are missing from the result.
            var query = new QueryFactory().CustomForm
                                          .Where(CustomFormFields.FormName.In(templateNames))
                                          .Where(CustomFormFields.FormCategory == 3) // Invoice category
                                          .AndWhere(CustomFormFields.FormData.IsNotNull());

            using (var adapterContext = AdapterContextFactory.CreateAdapterContext(executionContext.Connection))
            using (new HuxleyAdapter(adapterContext.DbConnection))
            {
                // ToDictionary throws if two fetched forms share a form name. The in-memory null
                // check repeats the database filter on FormData.
                return FetchQueryEntity<CustomFormEntity>(executionContext, query)
                    .Where(cf => cf.FormData != null)
                    .ToDictionary(cf => cf.FormName, cf => cf.FormData);
            }
        }

        /// <summary>
        /// Get invoice template contents as string for multiple template names
        /// </summary>
        public IDictionary<string, string> GetInvoiceTemplateContentsAsString(IExecutionContext executionContext, IList<string> templateNames)
        {
            var binaryContents = GetInvoiceTemplateContents(executionContext, templateNames);
            var stringContents = new Dictionary<string, string>();

            foreach (var kvp in binaryContents)
            {
                if (kvp.Value != null && kvp.Value.Length > 0)
                {
                    try
                    {
                        // UTF8.GetString replaces invalid byte sequences with the replacement
                        // character and does not throw. A leading byte order mark stays in the
                        // text as U+FEFF.
                        var content = System.Text.Encoding.UTF8.GetString(kvp.Value);
                        // Only non-empty text is stored, so a key present in the binary result can
                        // be absent here.
                        if (!string.IsNullOrEmpty(content))
                        {
                            stringContents[kvp.Key] = content;
                        }
                    }
                    catch (System.Exception)
                    {
                        // Skip invalid entries
                    }
                }
            }

            return stringContents;
        }
    }
}
