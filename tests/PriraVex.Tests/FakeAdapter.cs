/*
 * Stands in for a USB adapter in tests. The constructor opens a loopback listener on a free port
 * and publishes it through the FTD2XX_DEVICES environment variable under the given description. A
 * background loop accepts connections and hands each one to its own reader. The reader collects
 * bytes up to each '\r', records the request and writes back the test's chunks one at a time with
 * a pause between them. Because the variable is process-wide, the assembly turns off test
 * parallelization, and Dispose stops the listener and clears the variable.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriraVex.Tests
{
    /// <summary>
    /// Plays a USB adapter on a TCP port of this machine, listed in FTD2XX_DEVICES under its
    /// description; each request line ending in '\r' is answered with the chunks the test gives.
    /// </summary>
    sealed class FakeAdapter : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free port, which the constructor reads back from
        /// LocalEndpoint.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<string, string[]> answer;
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

        public FakeAdapter(string description, Func<string, string[]> answer)
        {
            this.answer = answer;
            listener.Start();
            Environment.SetEnvironmentVariable("FTD2XX_DEVICES", description + "=127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Task.Run(Serve);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until a client connects; listener.Stop in Dispose makes this throw,
                    // and the catches below end the loop quietly.
                    TcpClient client = listener.AcceptTcpClient();
                    Task.Run(() => Answer(client));
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                var line = new StringBuilder();
                int b;
                try
                {
                    while ((b = stream.ReadByte()) >= 0)
                    {
                        // Each byte is cast straight to char, so only single-byte ASCII requests
                        // are recorded intact.
                        line.Append((char)b);
                        if (b != '\r') continue;
                        Requests.Enqueue(line.ToString());
                        foreach (string chunk in answer(line.ToString()))
                        {
                            byte[] bytes = Encoding.ASCII.GetBytes(chunk);
                            stream.Write(bytes, 0, bytes.Length);
                            // The 100 ms gap spaces the chunks out in time, so the reader is
                            // likely to see them as separate arrivals and a test can feed a reply
                            // in pieces.
                            Thread.Sleep(100);
                        }
                        // The '\r' stays in the recorded request; clearing here starts the next
                        // request empty.
                        line.Clear();
                    }
                }
                catch (Exception) { }
            }
        }

        public static string Next(BlockingCollection<string> replies)
        {
            // Waits at most 5000 ms, so a missing reply fails the test instead of hanging it.
            Assert.True(replies.TryTake(out string reply, 5000), "no reply within 5 s");
            return reply;
        }

        public void Dispose()
        {
            listener.Stop();
            Environment.SetEnvironmentVariable("FTD2XX_DEVICES", null);
        }
    }
}
