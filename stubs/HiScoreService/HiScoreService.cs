// Stand-in for the game's world hall-of-fame web service (GetGreatHallOfFame2.php, AddGreatHallOfFame2.php).
// The game keeps its own URLs; its WebRequest reaches this service through http_proxy=http://127.0.0.1:PORT/,
// so requests arrive in absolute form (POST http://host/GetGreatHallOfFame2.php). Mono's HttpListener refuses
// those for a 127.0.0.1 prefix, hence a TcpListener on loopback with minimal HTTP parsing.
// Entries are kept best first in WorldHallOfFame.txt in the service's folder, one "Leader;Tribe;Difficulty;Fame" a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tribes
{
    public static class HiScoreService
    {
        // mono HiScoreService.exe [port]   (default 8080; the file lies next to the exe)
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 8080;
            Start(port, AppDomain.CurrentDomain.BaseDirectory);
            Console.WriteLine("Hall-of-fame stand-in on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        // Serves one request at a time on a background thread until the returned listener is stopped; port 0 takes a free one.
        public static TcpListener Start(int port, string folder)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            string file = Path.Combine(folder, "WorldHallOfFame.txt");
            Thread t = new Thread(delegate ()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            try
                            {
                                Serve(client.GetStream(), file);
                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine("Request failed: " + exc.Message);
                            }
                        }
                    }
                }
                catch (SocketException)
                {
                    // listener stopped
                }
            });
            t.IsBackground = true;
            t.Start();
            return listener;
        }

        static void Serve(NetworkStream ns, string file)
        {
            StreamReader sr = new StreamReader(ns, Encoding.ASCII);
            string[] requestLine = sr.ReadLine().Split(' ');
            int length = 0;
            string line;
            while ((line = sr.ReadLine()) != null && line.Length > 0)
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                {
                    length = Convert.ToInt32(line.Substring(15).Trim());
                }
                else if (line.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase))
                {
                    Write(ns, "HTTP/1.1 100 Continue\r\n\r\n");
                }
            }
            char[] body = new char[length];
            sr.ReadBlock(body, 0, length);

            // "http://host/path/Name.php?query" or "/Name.php": only the name counts
            string target = requestLine[1].Split('?')[0];
            string name = target.Substring(target.LastIndexOf('/') + 1);
            Console.WriteLine(requestLine[0] + " " + requestLine[1]);

            List<string> entries = File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string>();
            string reply;
            if (name == "GetGreatHallOfFame2.php")
            {
                // GetInternetHighScores reads the third line; a fourth keeps it there after the Trim() of the reply
                reply = "GreatHallOfFame2\n" + Math.Min(entries.Count, 24) + "\n"
                    + string.Join(",", entries.GetRange(0, Math.Min(entries.Count, 24))) + "\nend\n";
            }
            else if (name == "AddGreatHallOfFame2.php")
            {
                Dictionary<string, string> form = new Dictionary<string, string>();
                foreach (string pair in new string(body).Split('&'))
                {
                    string[] kv = pair.Split('=');
                    if (kv.Length == 2)
                    {
                        form[kv[0]] = kv[1];
                    }
                }
                int fame = Convert.ToInt32(form["Fame"]);
                string entry = Convert.ToInt32(form["Leader"]) + ";" + Convert.ToInt32(form["Tribe"]) + ";"
                    + Convert.ToInt32(form["Difficulty"]) + ";" + fame;
                int i = 0;
                while (i < entries.Count && Convert.ToInt32(entries[i].Split(';')[3]) >= fame)
                {
                    i++;
                }
                entries.Insert(i, entry);
                File.WriteAllLines(file, entries.ToArray());
                reply = "OK\n";
            }
            else
            {
                Write(ns, "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                return;
            }
            // No Content-Length: the reply ends with the connection.
            Write(ns, "HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nConnection: close\r\n\r\n" + reply);
        }

        static void Write(NetworkStream ns, string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            ns.Write(b, 0, b.Length);
        }
    }
}
