namespace LorbeRel.Core.Models.Analytics
{
    public static class AnalyticsParameters
    {
        /// <summary>
        /// The server part of a domain name ("us123.example.com" gives "us123").
        /// </summary>
        public static string FormatServerName(string domainName)
        {
            if (string.IsNullOrEmpty(domainName))
            {
                return string.Empty;
            }

            var dot = domainName.IndexOf('.');
            return dot > 0 ? domainName.Substring(0, dot) : domainName;
        }
    }
}
