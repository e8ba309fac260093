namespace DrateTo.ServiceInterfaces
{
    public interface IFeatureFlagService
    {
        bool HasFeature(string feature);
    }
}
