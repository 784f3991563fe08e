// Stand-in for LibMoose.Worker (the analytics worker): results of worker calls.
namespace LibMoose.Worker
{
    public enum WorkerResult
    {
        OK,
        ALREADY_RUNNING,
        NOT_RUNNING,
        ERROR
    }
}
