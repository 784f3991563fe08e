// Stand-in for LibMoose.Worker (the analytics worker): starting it and switching sending.
namespace LibMoose.Worker
{
    public interface IWorkerStarter
    {
        WorkerResult StartWorker(string databasePath, string url, bool sendEvents, int batchSize, int intervalMilliseconds);

        WorkerResult SetSendEvents(bool sendEvents);
    }
}
