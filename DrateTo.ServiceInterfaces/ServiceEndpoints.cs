using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// The one endpoint setting: the environment variable TEACHERSTUDIO_ENDPOINT_BASE (for example
    /// http://127.0.0.1:5123, the stand-in server of stubs/StandInServer), read once, points every
    /// outside address the services name at that base as BASE/HOST/PATH. Unset, the addresses stay.
    /// </summary>
    public static class ServiceEndpoints
    {
        public const string VariableName = "TEACHERSTUDIO_ENDPOINT_BASE";

        private static readonly string Base = Environment.GetEnvironmentVariable(VariableName)?.TrimEnd('/');

        public static string Map(string address)
        {
            if (string.IsNullOrEmpty(Base))
            {
                return address;
            }

            var schemeEnd = address.IndexOf("://", StringComparison.Ordinal);
            return Base + "/" + (schemeEnd < 0 ? address : address.Substring(schemeEnd + 3));
        }
    }
}
