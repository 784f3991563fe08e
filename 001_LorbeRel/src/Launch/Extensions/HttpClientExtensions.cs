/*
 * Returns a link string with the exchange_token and verifier values masked, each found
 * "name=value" run becoming "name=name_placeholder". The Uri overload forwards its string form,
 * name matching ignores case, and only the first occurrence of each name is located.
 */
using System;

namespace LorbeRel.Launch.Extensions
{
    #pragma warning disable S109 // Magic numbers used
    internal static class HttpClientExtensions
    {
        private const string VerifierTokenSegment = "verifier";
        private const string ExchangeTokenSegment = "exchange_token";
        private const string UriArgumentSeparator = "&";

        public static string DesensitizeLink(this string uri)
        {
            // Null and empty input come back unchanged.
            if (string.IsNullOrEmpty(uri))
            {
                return uri;
            }

            string desensitized = uri;
            // exchange_token is masked first, and the verifier step then works on that already
            // masked string.
            if (uri.ContainsIgnoringCase(ExchangeTokenSegment))
            {
                desensitized = DesensitizeSegment(ExchangeTokenSegment, desensitized);
            }
            if (uri.ContainsIgnoringCase(VerifierTokenSegment))
            {
                desensitized = DesensitizeSegment(VerifierTokenSegment, desensitized);
            }

            return desensitized;
        }

        public static string DesensitizeLink(this Uri uri)
        {
            return uri.ToString().DesensitizeLink();
        }

        private static string DesensitizeSegment(string segmentName, string uri)
        {
            var segmentNameIndex = uri.IndexOf(segmentName, StringComparison.OrdinalIgnoreCase);
            if (segmentNameIndex == -1)
            {
                return uri;
            }

            var segment = uri.Substring(segmentNameIndex);
            if (segment.Contains(UriArgumentSeparator))
            {
                var segmentValue = segment
                    .Substring(0, segment.IndexOf(UriArgumentSeparator, StringComparison.OrdinalIgnoreCase));
                return uri.Replace(segmentValue, $"{segmentName}={segmentName}_placeholder");
            }
            else
            {
                // With no "&" after the name, everything from the name to the end is dropped, so
                // "?verifier=xyz" becomes "?verifier=verifier_placeholder".
                return uri.Remove(segmentNameIndex) + $"{segmentName}={segmentName}_placeholder";
            }
        }

        private static bool ContainsIgnoringCase(this string value, string other)
        {
            return value.IndexOf(other, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
    #pragma warning restore S109 // Magic numbers used
}
