/*
 * Stand-in for the SSP1126.PcPos SDK (Saderat, Saman, Sepah, Mellat, EghtesadNovin), which can't be
 * had here; called members only. Over LAN the reader is reached at the address given to SetLan on
 * the SDK's fixed port, LanPort (8888).
 */
using System.Net.Sockets;
using PcPosSdk;
using SSP1126.PcPos.Infrastructure;

namespace SSP1126.PcPos.Infrastructure
{
    public enum ResponseLanguage { }
    public enum AsyncType { }
    public enum AccountType { }
    public enum MediaType { MF5600 }
    public enum TransactionType { PcStartFinancial, GoodsAndServicePurchase }
}

namespace SSP1126.PcPos.BaseClasses
{
    public class PosResult
    {
        public string ResponseCode { get; set; }
        public string RRN { get; set; }
        public string ResponseDescription { get; set; }
    }

    public class PcPosFactory
    {
        public const int LanPort = 8888;
        private string ip;

        public void SetLan(string ip)
        {
            this.ip = ip;
        }

        /// <summary>
        /// Language, account and async mode change nothing on the stand-in's line.
        /// </summary>
        public void Initialization(ResponseLanguage responseLanguage, AccountType accountType, AsyncType asyncType)
        {
        }

        public PosResult GetAuthorizedOperations()
        {
            return new PosResult();
        }

        /// <summary>
        /// Returns the reader's answer, or null when the reader can't be reached.
        /// </summary>
        public PosResult PcStarterPurchase(string amount, string data1, string data2, string data3, string userAuthentication)
        {
            try
            {
                using var link = new ReaderLink();
                var reply = link.Exchange(ip, LanPort, amount).Split(new[] { ' ' }, 3);
                return new PosResult { ResponseCode = reply[0], RRN = reply[1], ResponseDescription = reply[2] };
            }
            catch (SocketException)
            {
                return null;
            }
        }
    }
}
