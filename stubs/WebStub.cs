// Stand-in for the outside web, which these machines cannot reach: an HTTP server on 127.0.0.1 that
// answers every GET with 200 and a page naming the address asked for. The program reaches it as its
// proxy (http_proxy). Usage: mono WebStub.exe PORT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

class WebStub {
    static void Main(string[] args) {
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        while (true) {
            using (TcpClient client = listener.AcceptTcpClient()) {
                try {
                    Answer(client.GetStream());
                }
                catch (IOException) {
                    // The client went away before the answer; wait for the next one.
                }
            }
        }
    }

    static void Answer(NetworkStream stream) {
        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
        string[] request = (reader.ReadLine() ?? "").Split(' ');
        while (!string.IsNullOrEmpty(reader.ReadLine())) {
        }
        string address = request.Length > 1 ? WebUtility.HtmlEncode(request[1]) : "";
        byte[] page = Encoding.UTF8.GetBytes("<html><body><p>" + address + "</p></body></html>");
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + page.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(page, 0, page.Length);
    }
}
