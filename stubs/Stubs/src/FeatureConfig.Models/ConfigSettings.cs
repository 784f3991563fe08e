// Stand-in for the FeatureConfig library (FeatureConfig.Models): refresh settings.
using System;

namespace FeatureConfig.Models
{
    public class ConfigSettings
    {
        public TimeSpan RefreshTimeSpan { get; set; } = TimeSpan.FromMinutes(5);
    }
}
