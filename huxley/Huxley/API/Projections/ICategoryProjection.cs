/*
 * Extends the category validation view with a settable active flag.
 */
namespace VALNEVIK.Huxley.API.Projections
{
    public interface ICategoryProjection : ICategoryValidationProjection
    {
        bool IsActive { get; set; }
    }
}
