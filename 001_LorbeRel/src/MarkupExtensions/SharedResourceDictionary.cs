/*
 * A ResourceDictionary whose Source loads each URI only once per process: the first instance loads
 * it and is cached in a static map, and later instances merge that cached instance.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace LorbeRel.MarkupExtensions
{
    public class SharedResourceDictionary : ResourceDictionary
    {
        private static readonly Dictionary<Uri, ResourceDictionary> _sharedDictionaries = new Dictionary<Uri, ResourceDictionary>();
        private Uri _sourceUri;

        public new Uri Source
        {
            get => _sourceUri;
            set
            {
                _sourceUri = value;

                // Null only clears the stored URI and leaves the base dictionary as it was.
                if (value == null)
                {
                    return;
                }

                if (!_sharedDictionaries.ContainsKey(value))
                {
                    base.Source = value;
                    _sharedDictionaries.Add(value, this);
                }
                else
                {
                    // The URI is not loaded again; the resources come from the first instance
                    // through MergedDictionaries.
                    MergedDictionaries.Add(_sharedDictionaries[value]);
                }
            }
        }
    }
}
