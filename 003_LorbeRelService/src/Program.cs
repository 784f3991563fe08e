namespace LorbeRel.Service
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Hands the process arguments to LorbeRelService, which runs the Windows service.
            var service = new LorbeRelService();
            service.Main(args);
        }
    }
}
