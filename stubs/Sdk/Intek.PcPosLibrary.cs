/*
 * Stand-in for the Intek.PcPosLibrary SDK (Parsian), which can't be had here; called members only.
 * send_transaction talks to the card reader on a pool thread and raises GetResponse with the raw
 * reply; an unreachable reader gives no reply at all.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using PcPosSdk;

namespace Intek.PcPosLibrary;

public class PCPOS
{
    public enum cnType { TCP }

    public event Action<string> GetResponse;

    public string Ip { get; set; }
    public int Port { get; set; }
    public string Amount { get; set; }
    public string PrCode { get; set; }
    public string Currency { get; set; }
    public string BIllID { get; set; }
    public string PaymentID { get; set; }
    public string TerminalID { get; set; }
    public cnType ConnectionType { get; set; }
    public Response Response { get; } = new Response();

    public void send_transaction()
    {
        Task.Run(() =>
        {
            try
            {
                using var link = new ReaderLink();
                var reply = link.Exchange(Ip, Port, Amount);
                GetResponse?.Invoke(reply);
            }
            catch (SocketException)
            {
            }
        });
    }
}

public class Response
{
    /// <summary>
    /// Turns the raw reply "CODE REF TEXT" into "RS = CODE TR = REF".
    /// </summary>
    public string GetParsedResp(string raw)
    {
        var parts = raw.Split(' ');
        return $"RS = {parts[0]} TR = {parts[1]}";
    }
}
