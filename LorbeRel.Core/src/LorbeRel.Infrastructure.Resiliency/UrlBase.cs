using System;

namespace LorbeRel.Infrastructure.Resiliency
{
    public static class UrlBase
    {
        /// <summary>
        /// A base URL from a resiliency entry: a domain gets https://, an entry with a scheme is kept.
        /// </summary>
        public static Uri From(string entry)
        {
            return new Uri(entry.Contains("://") ? entry : "https://" + entry);
        }
    }
}
