// Stands in for the maker's crash reporting library (BrareVan.ErrorDrain.Types.FeatureScope).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.ErrorDrain.Types
{
    public enum FeatureScope
    {
        Undefined,
        Feature,
        Infrastructure,
        Platform
    }
}
