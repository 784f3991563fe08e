// Stand-in for LibMoose.Worker.WorkerStarter (the analytics worker): it sends nothing; it keeps
// whether it runs, where, and whether sending is on.
namespace LibMoose.Worker
{
    public class WorkerStarter : IWorkerStarter
    {
        private readonly object _lock = new object();

        public bool IsRunning { get; private set; }

        public bool SendEvents { get; private set; }

        public string DatabasePath { get; private set; }

        public string Url { get; private set; }

        public WorkerResult StartWorker(string databasePath, string url, bool sendEvents, int batchSize, int intervalMilliseconds)
        {
            lock (_lock)
            {
                if (IsRunning)
                {
                    return WorkerResult.ALREADY_RUNNING;
                }

                if (string.IsNullOrEmpty(databasePath))
                {
                    return WorkerResult.ERROR;
                }

                IsRunning = true;
                DatabasePath = databasePath;
                Url = url;
                SendEvents = sendEvents;
                return WorkerResult.OK;
            }
        }

        public WorkerResult SetSendEvents(bool sendEvents)
        {
            lock (_lock)
            {
                if (!IsRunning)
                {
                    return WorkerResult.NOT_RUNNING;
                }

                SendEvents = sendEvents;
                return WorkerResult.OK;
            }
        }
    }
}
