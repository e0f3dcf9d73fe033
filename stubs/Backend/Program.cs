// Stand-in for the servers the app calls (DRALEVIA REST services and the Sitecore content service): the program's start.
namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            BackendServer.Build(args).Run();
        }
    }
}
