/*
 * Stand-in for the card reader device, which can't be had here. Run as
 * CardReader.exe PORT [CODE [TEXT]]: it listens on 127.0.0.1:PORT and, for each connection, reads
 * one line (the amount), prints it, answers one line "CODE REF TEXT" and closes. CODE defaults to
 * 00 (approved) and TEXT to OK; REF is a 6-digit reference number counted up per sale.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace CardReader;

internal static class Program
{
    private static void Main(string[] args)
    {
        var port = int.Parse(args[0]);
        var code = args.Length > 1 ? args[1] : "00";
        var text = args.Length > 2 ? args[2] : "OK";

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"Card reader on 127.0.0.1:{port}, answering {code}");

        for (var reference = 1; ; reference++)
        {
            using var client = listener.AcceptTcpClient();
            using var stream = client.GetStream();
            Console.WriteLine($"Sale of {new StreamReader(stream).ReadLine()}");
            new StreamWriter(stream) { AutoFlush = true }.WriteLine($"{code} {reference:D6} {text}");
        }
    }
}
