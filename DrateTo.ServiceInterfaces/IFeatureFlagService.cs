/*
 * Switches named features on and tells whether a feature is active.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface IFeatureFlagService
    {
        void ActivateFeatures(params string[] features);
        bool HasFeature(string feature);
    }
}
