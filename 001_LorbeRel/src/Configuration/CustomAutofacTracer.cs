/*
 * Builds a trace of Autofac resolutions as XML and appends it to a log file. The constructor
 * writes an XML declaration, and every resolve operation that succeeds is then appended as its own
 * Operation element, giving a file with no single root element. Operation-start events create an
 * OperationItem keyed by the operation's hash code. Request events are nested under it through a
 * stack, so each dependency becomes a child of the request that was active when it started. When
 * the operation succeeds, the tree is serialized; when it fails, the tree is dropped and nothing
 * is written.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Autofac.Diagnostics;
using BrareVan.LorbeRel.Common.Extensions;
using LorbeRel.Core.Common;

#pragma warning disable RCS1138

namespace LorbeRel.Configuration;

/// <summary>
/// Tracer used to write the structure of autofac's startup to a file in xml format.
/// </summary>
internal class CustomAutofacTracer : DiagnosticTracerBase
{
    /// <summary>
    /// The file name includes the local time to the second at which the tracer was created, so
    /// tracers created in different seconds write to separate files.
    /// </summary>
    private readonly string _traceLogFileName = Path.Combine(ApplicationPaths.LocalAppDataLogs, $"app-autofac-trace-{DateTime.Now:yyyyMMdd_HHmmss}.xml");
    private readonly object _locker = new();

    // An ID-based way to track operations effectively
    private readonly ConcurrentDictionary<int, OperationItem> _operations = [];

    public CustomAutofacTracer()
    {
        // The event set is fixed at construction: Enable and Disable below throw, so callers
        // cannot change subscriptions afterwards.
        EnableAll();
        WriteHeader();
    }

    public override void Enable(string diagnosticName)
    {
        throw new NotSupportedException(@"You may not add or remove subscriptions on this tracer. This ensures all required events are properly captured and traces can be correctly handled.");
    }

    public override void Disable(string diagnosticName)
    {
        throw new NotSupportedException(@"You may not add or remove subscriptions on this tracer. This ensures all required events are properly captured and traces can be correctly handled.");
    }

    protected override void OnOperationStart(OperationStartDiagnosticData data)
    {
        base.OnOperationStart(data);
        // Operations are matched across callbacks only by hash code. If TryAdd meets a key that is
        // already present, it fails without error and the later operation is not tracked.
        var instanceId = data.Operation.GetHashCode();
        var op = new OperationItem(data.InitiatingRequest.Service.Description);
        _operations.TryAdd(instanceId, op);
    }

    protected override void OnOperationSuccess(OperationSuccessDiagnosticData data)
    {
        base.OnOperationSuccess(data);
        var instanceId = data.Operation.GetHashCode();
        if (!_operations.TryRemove(instanceId, out var op))
        {
            return;
        }

        // The operation's CreatedNew copies the flag of its first recorded request, and it is
        // false when no request was recorded.
        var wasCreated = op.Requests.Count > 0 && op.Requests[0].CreatedNew;
        op.Resolve(data.ResolvedInstance.GetType().FullName ?? "NULL", wasCreated);

        WriteTrace(op);
    }

    protected override void OnOperationFailure(OperationFailureDiagnosticData data)
    {
        base.OnOperationFailure(data);
        var instanceId = data.Operation.GetHashCode();
        // A failed operation is removed without being written, so the log contains only successful
        // resolutions.
        _operations.TryRemove(instanceId, out _);
    }

    protected override void OnRequestStart(RequestDiagnosticData data)
    {
        base.OnRequestStart(data);
        var instanceId = data.Operation.GetHashCode();
        if (!_operations.TryGetValue(instanceId, out var op))
        {
            return;
        }

        // The new request is attached as a child of whichever request is still open. For example,
        // resolving A that needs B gives A under the operation and B under A.
        op.StartRequest(data.RequestContext.Service.Description);
    }

    protected override void OnRequestSuccess(RequestDiagnosticData data)
    {
        base.OnRequestSuccess(data);
        var instanceId = data.Operation.GetHashCode();
        if (!_operations.TryGetValue(instanceId, out var op))
        {
            return;
        }

        op.CompleteRequest(data.RequestContext.Service.Description, data.RequestContext.Instance?.GetType().FullName, data.RequestContext.NewInstanceActivated);
    }

    protected override void OnRequestFailure(RequestFailureDiagnosticData data)
    {
        base.OnRequestFailure(data);
        var instanceId = data.Operation.GetHashCode();
        if (!_operations.TryGetValue(instanceId, out var op))
        {
            return;
        }

        // A failed request records the exception type and message in place of the resolved type
        // name, and CreatedNew is false.
        op.CompleteRequest(data.RequestContext.Service.Description, data.RequestException.GetType().Name + @": " + data.RequestException.Message, false);
    }

    private void WriteHeader()
    {
        var declaration = new System.Xml.Linq.XDeclaration("1.0", "utf-8", "yes");
        WriteLog(declaration.ToString());
    }

    private void WriteTrace(OperationItem opItem)
    {
        var plugin = new System.Xml.Linq.XElement("Operation");
        PrintEntry(plugin, opItem);
        WriteLog(plugin.ToString());
    }

    private static void PrintEntry(System.Xml.Linq.XElement element, ResolveItem item)
    {
        element.Add(new System.Xml.Linq.XAttribute("Service", item.Service));

        if (item.ResolvedItem != null)
        {
            element.Add(new System.Xml.Linq.XAttribute("ResolvedItem", item.ResolvedItem));
        }

        element.Add(new System.Xml.Linq.XAttribute("ResolveTime", item.ResolveTime));
        element.Add(new System.Xml.Linq.XAttribute("CreatedNew", item.CreatedNew));

        if (item.Requests.Count < 1)
        {
            return;
        }

        foreach (var depItem in item.Requests)
        {
            var dep = new System.Xml.Linq.XElement("Dependency");
            PrintEntry(dep, depItem);
            element.Add(dep);
        }
    }

    /// <summary>
    /// Each write runs on a thread-pool task. The lock lets only one task append at a time, but the
    /// order of entries across tasks is not guaranteed. The file is reopened in append mode for
    /// every entry.
    /// </summary>
    private void WriteLog(string text)
    {
        Task.Run(() =>
        {
            lock (_locker)
            {
                // Open file, write to it, and flush the text.
                using var fileStream = File.Open(_traceLogFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                using var streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine(text);
                streamWriter.Flush();
            }
        }).SafeIgnore();
    }

    /// <summary>
    /// Holds one node of the trace. ResolveTime stays at -1 until Resolve is called, so a -1 in the
    /// output marks a request that was never completed.
    /// </summary>
    [DebuggerDisplay(@"{Service} ({ResolveTime})")]
    private class ResolveItem
    {
        private readonly Stopwatch _stopwatch;

        public string Service { get; }

        public List<ResolveItem> Requests { get; }

        public string? ResolvedItem { get; private set; }

        public bool CreatedNew { get; set; }

        public long ResolveTime { get; private set; }

        public ResolveItem(string serviceName)
        {
            _stopwatch = new Stopwatch();
            Service = serviceName;
            Requests = [];
            ResolveTime = -1;

            // Timing starts as soon as the item is created and stops in Resolve, so ResolveTime
            // covers the whole request, nested dependencies included.
            _stopwatch.Start();
        }

        public virtual void Resolve(string? resolvedItem, bool createdNew)
        {
            _stopwatch.Stop();
            ResolvedItem = resolvedItem;
            CreatedNew = createdNew;
            ResolveTime = _stopwatch.ElapsedMilliseconds;
        }
    }

    private class OperationItem : ResolveItem
    {
        private readonly Stack<ResolveItem> _requests = new Stack<ResolveItem>();

        public OperationItem(string serviceName)
            : base(serviceName)
        {
        }

        public ResolveItem StartRequest(string serviceName)
        {
            // The stack holds only requests still in progress. Its top is the parent of a new
            // request, and the operation itself is the parent when the stack is empty.
            var parent = _requests.Count > 0 ? _requests.Peek() : this;
            var item = new ResolveItem(serviceName);
            _requests.Push(item);
            parent.Requests.Add(item);

            return item;
        }

        public void CompleteRequest(string serviceName, string? instance, bool createdNew)
        {
            // A completion is applied only when it matches the innermost open request by service
            // description. Otherwise the stack is left unchanged and that request keeps
            // ResolveTime -1.
            if (_requests.Peek().Service != serviceName)
            {
                return;
            }

            _requests.Pop().Resolve(instance ?? "NULL", createdNew);
        }

        public override void Resolve(string? resolvedItem, bool createdNew)
        {
            // Requests still open when the operation finishes are dropped from the stack. They
            // stay in the tree with their unfinished state.
            _requests.Clear();
            base.Resolve(resolvedItem, createdNew);
        }
    }
}
