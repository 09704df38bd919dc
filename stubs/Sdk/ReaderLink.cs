/*
 * Part of the SDK stand-ins (see the README): the line that every stand-in SDK speaks with the card
 * reader stand-in. It sends the amount as one line and reads the one-line reply "CODE REF TEXT".
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace PcPosSdk;

internal class ReaderLink : IDisposable
{
    private TcpClient client;

    /// <summary>
    /// Throws SocketException when no reader listens at the address.
    /// </summary>
    internal string Exchange(string ip, int port, string amount)
    {
        client = new TcpClient(ip, port);
        var stream = client.GetStream();
        new StreamWriter(stream) { AutoFlush = true }.WriteLine(amount);
        return new StreamReader(stream).ReadLine();
    }

    public void Dispose()
    {
        client?.Close();
    }
}
