/*
 * Runs a sale through the PcPosClassLibrary client, which reports the outcome both as the return
 * value of SyncSale and through its DataRecieved event. Send opens a client for the stored port
 * and address, subscribes the event handler, and runs SyncSale on a pool thread, storing the
 * result in the public receivedData field. The event is raised while SyncSale is still running, so
 * the event handler stores the event's own data in receivedData before it chooses Success or Fail,
 * which report the reference number or error code from that field.
 */
using PcPosClassLibrary;
using System;
using System.Windows.Forms;
using PelraVik.Controls;
using System.Threading.Tasks;
using PelraVik.Model;

namespace PelraVik.Handlers;

public class PasargadHandler : IPosHandler
{
    private string ip;
    private int port;
    private Func<string, int> onSuccess;
    private Func<string, int> onFailure;
    /// <summary>
    /// Starts as an empty object so Fail sees a non-null value even before any sale; each SyncSale
    /// result replaces it.
    /// </summary>
    public RecievedData receivedData = new RecievedData();

    public PasargadHandler()
    {
        
    }

    public string GetDisplayName()
    {
        return "بانک پاسارگاد";
    }

    public Control GetSettingControl()
    {
        return new DefaultSettingControl();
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
        // A new client per sale; the finally block closes it whether SyncSale returns or throws.
        var pos = new PCPOS(port, ip);
        pos.DataRecieved += PcPos_DataRecieved;

        Task.Run(() =>
        {
            try
            {
                // The cast drops any fractional part of the amount, e.g. 1500.75m is sent as 1500.
                receivedData = pos.SyncSale((long)amount);
            }
            catch (Exception ex)
            {
                // Unsubscribing first keeps a late event from also reporting this failed sale.
                pos.DataRecieved -= PcPos_DataRecieved;
                // No result for this sale, so Fail reports the connection-error text.
                receivedData = null;
                Fail();
            }
            finally
            {
                pos.Close();
            }
        });
    }

    private void PcPos_DataRecieved(object sender, EventArgs e)
    {
        var data = e as DataRecievedArgs;
        receivedData = data?.recievedData;

        // An event without recieved data, or one with HasError set, counts as a failure.
        if (data?.recievedData is not null && !data.recievedData.HasError) Success(); else Fail();
    }

    private void Success()
    {
        onSuccess(receivedData.ReferenceNumber);
    }

    /// <summary>
    /// Error codes are matched as integers. A null result gives the connection-error text, and any
    /// unlisted code gives the invalid-response text.
    /// </summary>
    private void Fail()
    {
        string errorMessage = "";
        if (receivedData is null)
        {
            errorMessage = "خطا در برقراری ارتباط با دستگاه کارتخوان.";
            onFailure(errorMessage);
        }
        else
        {
            switch (receivedData.ErrorCode)
            {
                case 0x80:
                    errorMessage = "تراکنش توسط کاربر لغو شد.";
                    break;
                case 0xC:
                    errorMessage = "تراکنش نامعتبر است.";
                    break;
                case 84:
                    errorMessage = "پاسخ نامعتبر از دستگاه کارتخوان دریافت شد.";
                    break;
                case 0x83:
                    errorMessage = "مبلغ وارد شده برای تراکنش نامعتبر است.";
                    break;
                case 0x84:
                    errorMessage = "خطا در برقراری ارتباط با دستگاه کارتخوان. لطفا اتصال دستگاه را بررسی نمایید.";
                    break;
                case 0x85:
                    errorMessage = "خطا در برقراری ارتباط با دستگاه کارتخوان.";
                    break;
                default:
                    errorMessage = "پاسخ نامعتبر از دستگاه کارتخوان دریافت شد.";
                    break;
            }
            onFailure(errorMessage);
        }
    }

    public void Setup(PosData setting)
    {
        ip = setting.IP;
        // int.Parse throws on a missing or non-numeric port string.
        port = int.Parse(setting.Port);
    }

    public BankType GetBankType()
    {
        return BankType.Pasargad;
    }
}
