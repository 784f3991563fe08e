/*
 * Removes from a continuation list every entry whose condition accepts the event and returns their
 * notifications in list order, so each entry fires once.
 */
using System.Collections.Generic;
using System.Linq;
using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Application
{
    internal static class EventExtensions
    {
        internal static IBaseEvent[] WhereIsFit(
            this List<EventMaybe> list,
            IBaseEvent message)
        {
            // The matches are copied to an array first, because the list cannot change while Where
            // enumerates it.
            var removing = list
                .Where(c => c.Condition(message))
                .ToArray();
            foreach (var r in removing)
            {
                list.Remove(r);
            }

            return removing.Select(c => c.Notification).ToArray();
        }
    }
}
