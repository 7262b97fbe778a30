/*
 * Adds a read-only setting type to the default account setting validation view.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IDefaultAccountSettingProjection : IDefaultAccountSettingValidationProjection
    {
        DefaultAccountSettingType SettingType { get; }
    }
}
