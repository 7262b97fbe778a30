/*
 * Entity storing a named form, its raw byte data and a category number.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CustomFormEntity : CommonEntityBase
    {
        public string FormName { get; set; }
        public byte[] FormData { get; set; }
        public int FormCategory { get; set; }
    }
}
