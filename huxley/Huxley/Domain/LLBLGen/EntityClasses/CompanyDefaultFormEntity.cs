/*
 * Entity that holds a form type number and implements ICompanyDefaultForm.
 */
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CompanyDefaultFormEntity : CommonEntityBase, ICompanyDefaultForm
    {
        public int FormType { get; set; }
    }
}
