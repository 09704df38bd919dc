/*
 * Drives one sale on a card reader over TCP through the PCPOS client and turns its text reply into
 * a callback. Setup stores the address and port from the saved settings and fixes a 60-second
 * wait. Send builds a fresh client and subscribes ResponseReady. On a pool thread it then starts
 * the transaction and polls the shared response field every 100 ms. When a reply arrives, Success
 * and Fail pull the RS and TR numbers out of it with regexes and call onSuccess or onFailure.
 * Register both delegates before Send, because the outcome paths invoke them without a null check.
 */
using Intek.PcPosLibrary;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PelraVik.Controls;
using PelraVik.Model;
using System.Threading.Tasks;
using System.Threading;

namespace PelraVik.Handlers;

public class ParsianHandler : IPosHandler
{
    /// <summary>
    /// Recreated on every Send; ResponseReady parses through whichever instance this field holds
    /// when the event fires.
    /// </summary>
    private PCPOS pcpos;
    /// <summary>
    /// Shared between the event thread and the polling task: null means no reply yet, and the loop
    /// in Send waits for it to become non-null.
    /// </summary>
    private string response;
    private string ip;
    private int port;
    /// <summary>
    /// Seconds the polling loop in Send waits before reporting a timeout.
    /// </summary>
    private int timeout;
    private Func<string, int> onSuccess;
    private Func<string, int> onFailure;

    public ParsianHandler()
    {

    }

    /// <summary>
    /// Handler for the client's GetResponse event; storing the parsed text here is what ends the
    /// wait loop in Send.
    /// </summary>
    private void ResponseReady(string raw_response)
    {
        response = pcpos.Response.GetParsedResp(raw_response).ToString();
    }

    public void Setup(PosData setting)
    {
        ip = setting.IP;
        // Port must be a decimal integer string; int.Parse throws FormatException on anything
        // else, including an empty value.
        port = int.Parse(setting.Port);
        timeout = 60;
    }

    public void Send(decimal amount)
    {
        pcpos = new PCPOS();

        // Subscribed before the send starts, so a reply raised during send_transaction still
        // reaches ResponseReady.
        pcpos.GetResponse += ResponseReady;

        pcpos.Ip = ip;
        pcpos.Port = port;
        // Concatenation formats the decimal with the current culture, e.g. 150000m becomes
        // "150000".
        pcpos.Amount = amount + "";

        pcpos.PrCode = "";
        pcpos.Currency = "";
        pcpos.BIllID = "";
        pcpos.PaymentID = "";

        pcpos.TerminalID = "";
        pcpos.ConnectionType = PCPOS.cnType.TCP;

        Task.Run(() =>
        {
            try
            {
                // Cleared just before sending so a reply left from an earlier sale cannot end this
                // wait early.
                response = null;
                pcpos.send_transaction();

                var waitStart = DateTime.Now;

                // Checks every 100 ms, so with a timeout of 60 the loop gives up after roughly 600
                // checks and reports the untranslated word Timeout.
                while (response == null)
                {
                    if ((DateTime.Now - waitStart).TotalSeconds > timeout)
                    {
                        onFailure("Timeout");
                        return;
                    }

                    Thread.Sleep(100);
                }

                Success();
            }
            catch (Exception ex)
            {
                // Exceptions from the send or from the callbacks land here, and Fail decodes
                // whatever reply is stored in response.
                Fail();
            }
        });
    }

    /// <summary>
    /// Needs both RS and TR in the reply, and RS must read exactly 00. For example "RS = 00 ... TR
    /// = 123456" calls onSuccess("123456"), while "RS = 55" goes to Fail.
    /// </summary>
    private void Success()
    {
        if (response is not null)
        {
            var referenceRegex = new Regex(@"TR\s*=\s*(\d+)");
            var responseCodeRegex = new Regex(@"RS\s*=\s*(\d+)");
            Match referenceMatch = referenceRegex.Match(response);
            Match responseCodeMatch = responseCodeRegex.Match(response);


            if (responseCodeMatch.Success && referenceMatch.Success)
            {
                if (responseCodeMatch.Groups[1].Value == "00")
                {
                    var referenceNumber = referenceMatch.Groups[1].Value;
                    onSuccess(referenceNumber);
                }
                else
                {
                    Fail();
                }
            }
            else
            {
                Fail();
            }
        }
    }

    /// <summary>
    /// Maps the RS digits to a Persian message by exact string match. An unlisted code, or a reply
    /// without RS, gets the generic unknown-error text, and no reply the connection-error text.
    /// </summary>
    private void Fail()
    {
        if (response is not null)
        {
            var responseCodeRegex = new Regex(@"RS\s*=\s*(\d+)");
            Match responseCodeMatch = responseCodeRegex.Match(response);
            var errorMessage = "";
            if (responseCodeMatch.Success)
            {
                switch (responseCodeMatch.Groups[1].Value)
                {
                    case "12":
                        errorMessage = "تراکنش نامعتبر است.";
                        break;
                    case "54":
                        errorMessage = "کارت منقضی شده است.";
                        break;
                    case "55":
                        errorMessage = "رمز وارد شده برای کارت نامعتبر است.";
                        break;
                    case "56":
                        errorMessage = "کارت وارد شده نامعتبر است.";
                        break;
                    case "58":
                        errorMessage = "پایانه کارتخوان نامعتبر است.";
                        break;
                    case "61":
                        errorMessage = "مبلغ وارد شده برای تراکنش نامعتبر است.";
                        break;
                    case "65":
                        errorMessage = "تعداد دفعات ورود رمز غلط بیش از حد مجاز است.";
                        break;
                    case "81":
                        errorMessage = "خطا در برقراری ارتباط با دستگاه کارتخوان.";
                        break;
                    case "99":
                        errorMessage = "تراکنش توسط کاربر لغو شد."; 
                        break;
                    default:
                        errorMessage = "خطای ناشناخته در ارتباط با دستگاه کارتخوان.";
                        break;
                }
                onFailure(errorMessage);
            }
            else onFailure("خطای ناشناخته در ارتباط با دستگاه کارتخوان.");
        }
        else onFailure("خطا در برقراری ارتباط با دستگاه کارتخوان.");
    }

    public void OnSuccess(Func<string, int> fn)
    {
        onSuccess = fn;
    }

    public void OnFailure(Func<string, int> fn)
    {
        onFailure = fn;
    }
    public Control GetSettingControl()
    {
        return new DefaultSettingControl();
    }

    public string GetDisplayName()
    {
        return "بانک پارسیان";
    }

    public BankType GetBankType()
    {
        return BankType.Parsian;
    }
}
