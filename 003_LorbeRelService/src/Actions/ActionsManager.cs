/*
 * Keeps action JSON strings in memory, grouped by action name in order of arrival. One lock guards
 * every read and write.
 */
namespace LorbeRel.Service.Actions
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps the actions the app hands over, by action name, until the app reads them back.
    /// </summary>
    public class ActionsManager
    {
        private readonly Dictionary<string, List<string>> _actions = new Dictionary<string, List<string>>();
        private readonly object _instanceLock = new object();

        public void SaveAction(string actionName, string actionJson)
        {
            lock (_instanceLock)
            {
                if (!_actions.TryGetValue(actionName, out var list))
                {
                    list = new List<string>();
                    _actions.Add(actionName, list);
                }

                list.Add(actionJson);
            }
        }

        public IEnumerable<string> GetActions(string actionName)
        {
            lock (_instanceLock)
            {
                // Returns a copy, so a caller can enumerate it after the lock is released while
                // new actions keep arriving. An unknown name gives an empty list.
                return _actions.TryGetValue(actionName, out var list) ? list.ToList() : new List<string>();
            }
        }
    }
}
