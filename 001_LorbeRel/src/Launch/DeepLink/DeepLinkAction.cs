using System;
using System.Web;
using LorbeRel.Core.Messages.DeepLink;

namespace LorbeRel.Launch.DeepLink
{
    /// <summary>
    /// Represents an LorbeRel link action and provides the method's to retrieve the action parameters.
    /// </summary>
    public class DeepLinkAction
    {
        /// <summary>
        /// Gets the deep link URI.
        /// </summary>
        /// <value>The deep link URI.</value>
        public Uri DeepLinkUri { get; }

        /// <summary>
        /// Gets the action name.
        /// </summary>
        /// <value>The action name.</value>
        public string Action => DeepLinkUri.Authority;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeepLinkAction"/> class.
        /// </summary>
        /// <param name="message">The deep link message to take URI from.</param>
        public DeepLinkAction(DeepLinkCalled message)
        {
            // The link URI is taken as is from the message; Action and GetParam read from it.
            DeepLinkUri = message.DeepLinkUri;
        }

        /// <summary>
        /// Gets the value of the request parameter as string.
        /// </summary>
        /// <param name="param">The parameter name.</param>
        /// <returns>The parameter value.</returns>
        public string GetParam(string param)
        {
            // Returns null when the parameter is absent; values come back URL-decoded, and a
            // repeated name yields its values joined by commas.
            return HttpUtility.ParseQueryString(DeepLinkUri.Query)[param];
        }
    }
}
