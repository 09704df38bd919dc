/*
 * Runs a sale through the Total client and decodes its JSON reply. Setup stores the address, port,
 * serial number, terminal id and acceptor id. Send creates a client on a pool thread, initiates
 * the service with those values, calls Sale, and disposes the client in every case. Success parses
 * the reply into responseJsonDocument and accepts it only when ActionResult, TraceNo and RespCode
 * all agree. Otherwise Fail reads RespCode from that same parsed document, so it depends on
 * Success having parsed it first. Any exception along the way, including a missing expected
 * property, ends in Fail.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Kiccc.Ing.PcPos.TotalPOS;
using PelraVik.Controls;
using System.Windows.Forms;
using PelraVik.Model;

namespace PelraVik.Handlers;

public class TejaratHandler : IPosHandler
{
    private string ip;
    private int port;
    private string serialNumber;
    private string terminalId;
    private string acceptorId;
    
    /// <summary>
    /// Raw JSON string returned by Sale.
    /// </summary>
    private string response;
    /// <summary>
    /// Parsed form of response, assigned only in Success and cleared when a sale starts. Fail
    /// reads it and reports the connection-error text while it is null.
    /// </summary>
    private JsonDocument responseJsonDocument;

    private Func<string, int> onSuccess;
    private Func<string, int> onFailure;

    public TejaratHandler()
    {

    }

    public string GetDisplayName()
    {
        return "بانک تجارت";
    }

    public Control GetSettingControl()
    {
        return new TejaratSettingControl();
    }

    public void OnSuccess(Func<string, int> fn)
    {
        onSuccess = fn;
    }

    public void OnFailure(Func<string, int> fn)
    {
        onFailure = fn;
    }

    public void Send(decimal amount)
    {
        Task.Run(() =>
        {
            Total total = new Total();

            try
            {
                // An earlier sale's document is released, so Fail never reads its reply.
                responseJsonDocument?.Dispose();
                responseJsonDocument = null;
                total.InitiateService(serialNumber, acceptorId, terminalId
                    , ip, port, 20);

                // The amount is sent as its current-culture string, e.g. 99000m as "99000".
                response = total.Sale(amount + "");

                // Called whenever Sale returns; Success itself decides between onSuccess and Fail.
                Success();

            }
            catch (Exception ex)
            {
                Fail();
            }
            finally
            {
                // Runs on every path, after Success or Fail has already invoked its callback.
                total.Dispose();
            }
        });
    }

    /// <summary>
    /// Expects ActionResult at the root and TraceNo and RespCode inside Result. GetProperty throws
    /// KeyNotFoundException when any of them is missing, and the catch in Send turns that into
    /// Fail.
    /// </summary>
    private void Success()
    {
        if (response is null) return;

        responseJsonDocument = JsonDocument.Parse(response, default);

        var actionResult = responseJsonDocument.RootElement.GetProperty("ActionResult").GetString();
        var traceNo = responseJsonDocument.RootElement.GetProperty("Result").GetProperty("TraceNo").GetString();
        var respCode = responseJsonDocument.RootElement.GetProperty("Result").GetProperty("RespCode").GetString();


        // Example: {"ActionResult":"Success","Result":{"TraceNo":"123456","RespCode":"00"}}
        // reports 123456, while a TraceNo of 000000 is rejected even with RespCode 00.
        if (actionResult == "Success" && traceNo != "000000" && respCode == "00")
            onSuccess(traceNo);
        else Fail();
    }

    /// <summary>
    /// Reuses the document parsed by Success. If none was parsed, for instance because Sale threw,
    /// it reports the generic connection-error text.
    /// </summary>
    private void Fail()
    {
        if (response is not null && responseJsonDocument is not null)
        {
            if (!responseJsonDocument.RootElement.TryGetProperty("Result", out JsonElement resultProperty)
                || !resultProperty.TryGetProperty("RespCode", out JsonElement respCode))
            {
                // Result, or RespCode in it, does not exist
                onFailure("خطا در برقراری ارتباط با دستگاه کارتخوان.");
            }
            else
            {
                // RespCode exists, so get its value
                var value = respCode.GetString();

                // An approved code whose action result failed or whose trace number is 000000.
                if (value == "00")
                {
                    onFailure("پاسخ نامعتبر از دستگاه کارتخوان دریافت شد.");
                    return;
                }

                var errorMessage = "";

                // Codes -1 and 1204 both map to the user-cancel message, and 999 shares the
                // unknown-error text with every unlisted code.
                switch (value)
                {
                    case "-1":
                        errorMessage = "تراکنش توسط کاربر لغو شد.";
                        break;
                    case "55":
                        errorMessage = "رمز وارد شده برای کارت نامعتبر است.";
                        break;
                    case "1204":
                        errorMessage = "تراکنش توسط کاربر لغو شد.";
                        break;
                    case "100":
                        errorMessage = "داده‌های ارسالی به دستگاه کارتخوان نامعتبر است.";
                        break;
                    case "200":
                        errorMessage = "تراکنش نامعتبر است.";
                        break;
                    case "201":
                        errorMessage = "شماره سریال دستگاه کارتخوان نامعتبر است.";
                        break;
                    case "202":
                        errorMessage = "پایانه کارتخوان نامعتبر است.";
                        break;
                    case "203":
                        errorMessage = "شماره پذیرنده نامعتبر است.";
                        break;
                    case "999":
                        errorMessage = "خطای ناشناخته در ارتباط با دستگاه کارتخوان.";
                        break;
                    case "998":
                        errorMessage = "خطا در برقراری ارتباط با دستگاه کارتخوان. لطفا اتصال دستگاه را بررسی نمایید.";
                        break;
                    default:
                        errorMessage = "خطای ناشناخته در ارتباط با دستگاه کارتخوان.";
                        break;
                }
                onFailure(errorMessage);
            }
        }
        else
        {
            onFailure("خطا در برقراری ارتباط با دستگاه کارتخوان.");
        }
    }

    public void Setup(PosData setting)
    {
        ip = setting.IP;
        // int.Parse throws on a non-numeric port. The other values are passed unchanged to
        // InitiateService on each sale.
        port = int.Parse(setting.Port);
        serialNumber = setting.SerialNumber;
        terminalId = setting.TerminalId;
        acceptorId = setting.AcceptorId;
    }

    public BankType GetBankType()
    {
        return BankType.Tejarat;
    }
}
