/*
 * An exception type with no message or data beyond its type.
 */
namespace Nomad.Plugin.VirusTotalPlugin
{
    using System;

    public class VirusTotalQuotaExceededException : ApplicationException
    {
        public VirusTotalQuotaExceededException()
        {
        }
    }
}
