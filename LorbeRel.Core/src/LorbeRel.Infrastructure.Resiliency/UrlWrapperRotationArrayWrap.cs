/*
 * Steps through a cleaned, fixed list of URLs and wraps back to the start after the last one.
 */
using System.Collections.Generic;
using System.Linq;
using LorbeRel.Core.Interfaces.Resiliency;

namespace LorbeRel.Infrastructure.Resiliency
{
    public class UrlWrapperRotationArrayWrap : IUrlRotation
    {
        private readonly IReadOnlyList<string> _urls;
        private int _index;

        public UrlWrapperRotationArrayWrap(IEnumerable<string> urls)
        {
            // Cleaned once at construction: " a ", "", "b" become "a", "b".
            _urls = urls.Where(u => !string.IsNullOrWhiteSpace(u)).Select(u => u.Trim()).ToList();
        }

        /// <summary>
        /// An empty list yields an empty string instead of throwing.
        /// </summary>
        public string Current => _urls.Count == 0 ? string.Empty : _urls[_index];

        public bool MoveNext()
        {
            // From the last entry it goes back to index 0 and reports false; with two entries,
            // calls return true, then false.
            if (_index + 1 >= _urls.Count)
            {
                _index = 0;
                return false;
            }

            _index++;
            return true;
        }
    }
}
