// Stand-in for the LZEXE unpacker that SierraVersionTool embeds and runs on an interpreter in
// which no version text is found. It unpacks nothing: it copies its first argument to its second,
// so the caller reads the same bytes again.
namespace Unlzexe
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                System.Console.Error.WriteLine("usage: unlzexe input.exe output.exe");
                return 1;
            }

            System.IO.File.Copy(args[0], args[1], true);
            return 0;
        }
    }
}
