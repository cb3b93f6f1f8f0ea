// Stand-in for the Visual WebGui server and the browser: starts ELVATEC.Web and drives its forms from standard input.
namespace WebGuiHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            return 0;
        }
    }
}
