// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.IMelranexProcessLauncher).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Shell.Abstractions
{
    public interface IMelranexProcessLauncher
    {
        int? LaunchWithValidationAndWait(string path, string arguments);
    }
}
