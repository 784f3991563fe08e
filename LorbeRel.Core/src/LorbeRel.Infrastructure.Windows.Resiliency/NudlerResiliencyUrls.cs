/*
 * Rotates through the domain list that the generator produces once, at construction, for the given
 * seed, and returns to the first domain after the last.
 */
using System.Collections.Generic;
using LorbeRel.Core.Interfaces.Resiliency;
using Melranex.LibNudler;

namespace LorbeRel.Infrastructure.Windows.Resiliency
{
    /// <summary>
    /// A rotation over the domains the Nudler generator gives for a seed.
    /// </summary>
    public class NudlerResiliencyUrls : IUrlRotation
    {
        private readonly List<string> _domains;
        private int _index;

        public NudlerResiliencyUrls(NudlerGenerator generator, string seed)
        {
            // Copying into a list enumerates the generator's result only once.
            _domains = new List<string>(generator.Generate(seed));
        }

        /// <summary>
        /// An empty list gives an empty string.
        /// </summary>
        public string Current => _domains.Count == 0 ? string.Empty : _domains[_index];

        /// <summary>
        /// At the end it resets to index 0 and returns false; otherwise it steps forward and
        /// returns true.
        /// </summary>
        public bool MoveNext()
        {
            if (_index + 1 >= _domains.Count)
            {
                _index = 0;
                return false;
            }

            _index++;
            return true;
        }
    }
}
