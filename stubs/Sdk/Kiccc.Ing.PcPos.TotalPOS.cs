/*
 * Stand-in for the Kiccc TotalPOS SDK (Tejarat), which can't be had here; called members only.
 * Sale answers the reader's reply as JSON and throws when the reader can't be reached.
 */
using System;
using System.Text.Json;
using PcPosSdk;

namespace Kiccc.Ing.PcPos.TotalPOS;

public class Total : IDisposable
{
    private readonly ReaderLink link = new ReaderLink();
    private string ip;
    private int port;

    /// <summary>
    /// Only the address and port reach the stand-in's line.
    /// </summary>
    public void InitiateService(string serialNumber, string acceptorId, string terminalId, string ip, int port, int timeout)
    {
        this.ip = ip;
        this.port = port;
    }

    public string Sale(string amount)
    {
        var reply = link.Exchange(ip, port, amount).Split(' ');
        return JsonSerializer.Serialize(new
        {
            ActionResult = reply[0] == "00" ? "Success" : "Failed",
            Result = new { TraceNo = reply[1], RespCode = reply[0] }
        });
    }

    public void Dispose()
    {
        link.Dispose();
    }
}
