// Stand-in for the FAX log server, a host that can't be had here (see FaxLogServer.cs).
using System;
using System.IO;
using System.Threading;

namespace LogManagerServer
{
    class Program
    {
        /// <summary>
        /// LogManagerServer.exe データファイル [ポート番号(9998)] [アカウント(faxuser)]
        /// データファイルが無い場合は今日の日付のサンプルを書き込む
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: LogManagerServer <data file> [port] [account for a new sample]");
                return 2;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 9998;
            if (!File.Exists(args[0]))
            {
                FaxLogServer.WriteSample(args[0], args.Length > 2 ? args[2] : "faxuser");
                Console.WriteLine("Wrote a sample dated today to " + args[0]);
            }
            new FaxLogServer(args[0]).Serve(port);
            Console.WriteLine("FAX log server stand-in on tcp://127.0.0.1:{0}/, data {1}", port, args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
