// Stand-in for the Liberation firewall library (Liberation.Native.Firewall.Net): a firewall feature's identity.
using System;

namespace Liberation.Native.Firewall.Net
{
    public class FeatureIdentity
    {
        public FeatureIdentity(Guid id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public Guid Id { get; }

        public string Name { get; }

        public string Description { get; }
    }
}
