/*
 * Stand-in for the PcPosClassLibrary SDK (Pasargad), which can't be had here; called members only.
 * SyncSale raises DataRecieved with the reader's answer before it returns the same data, and throws
 * when the reader can't be reached.
 */
using System;
using PcPosSdk;

namespace PcPosClassLibrary;

public class RecievedData
{
    public int ErrorCode { get; set; }
    public bool HasError { get; set; }
    public string ReferenceNumber { get; set; }
}

public class DataRecievedArgs : EventArgs
{
    public RecievedData recievedData { get; set; }
}

public class PCPOS
{
    private readonly int port;
    private readonly string ip;
    private readonly ReaderLink link = new ReaderLink();

    public event EventHandler DataRecieved;

    public PCPOS(int port, string ip)
    {
        this.port = port;
        this.ip = ip;
    }

    public RecievedData SyncSale(long amount)
    {
        var reply = link.Exchange(ip, port, amount.ToString()).Split(' ');
        var data = new RecievedData { ErrorCode = int.Parse(reply[0]), ReferenceNumber = reply[1] };
        data.HasError = data.ErrorCode != 0;
        DataRecieved?.Invoke(this, new DataRecievedArgs { recievedData = data });
        return data;
    }

    public void Close()
    {
        link.Dispose();
    }
}
