/*
 * Contract for getting the exclusion names that apply to one module directory.
 */
using System.Collections.Generic;

namespace LorbeRel.Modules.Exclusion;

internal interface IExcludedFilesProvider
{
    IEnumerable<string> GetExcluded(string modulePath);
}
