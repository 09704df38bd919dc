/*
 * Runs a purchase through PcPosFactory, reaching the card reader over LAN at the address saved by
 * Setup. Send works on a pool thread. It sets the media and transaction type fields, asks the
 * factory for authorized operations, and initializes it through PurchaseInitialization. It then
 * calls PcStarterPurchase with the amount and reads the returned PosResult. A response code of
 * exactly 00 sends the RRN to onSuccess. A null result or any other code goes to Fail, which maps
 * a few codes to Persian messages and otherwise passes on the library's own description. Register
 * both callbacks before Send.
 */
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Infrastructure;
using System.Threading.Tasks;
using System;
using PelraVik.Controls;
using System.Windows.Forms;
using PelraVik.Model;

namespace PelraVik.Handlers;

public class SaderatHandler : IPosHandler
{
    private ResponseLanguage _responseLanguage;
    private AsyncType _asyncType;
    private TransactionType _transactionType;
    private MediaType _mediaType;
    private AccountType _accountType;
    /// <summary>
    /// One factory per handler, reused for every sale; Initialization runs on it before each
    /// purchase.
    /// </summary>
    private PcPosFactory pcPosFactory;
    /// <summary>
    /// Holds the latest result. Success and Fail read this field, so it must be assigned before
    /// either is called.
    /// </summary>
    private PosResult posResult;
    private string ip;
    private Func<string, int> onSuccess;
    private Func<string, int> onFailure;

    public SaderatHandler()
    {
        pcPosFactory = new PcPosFactory();
        posResult = new PosResult();
    }

    public string GetDisplayName()
    {
        return "بانک صادرات";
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
        Task.Run(() =>
        {
            try
            {
                _mediaType = MediaType.MF5600;
                _transactionType = TransactionType.PcStartFinancial;
                posResult = pcPosFactory.GetAuthorizedOperations();

                if (PurchaseInitialization())
                    return;

                string userAuthentication = null;
                // The amount is formatted by ToString under the current culture, e.g. 250000m
                // becomes "250000". The three other string arguments are empty and the
                // authentication value is null.
                posResult = pcPosFactory.PcStarterPurchase(amount.ToString(), string.Empty, string.Empty, string.Empty, userAuthentication);
                // A null result means no reply object came back; Fail then reports the
                // connection-error text.
                if (posResult is null)
                {
                    Fail();
                }
                else if (posResult.ResponseCode == "00")
                    Success();
                else Fail();
            }
            catch (Exception ex)
            {
                onFailure(ex.Message);
            }
        });
    }

    private void Success()
    {
        onSuccess(posResult.RRN);
    }

    /// <summary>
    /// Codes 58, 51 and 55 get fixed Persian texts. Any other code forwards the library's
    /// ResponseDescription unchanged.
    /// </summary>
    private void Fail()
    {
        string errorMessage = "";
        if (posResult is null)
        {
            errorMessage = "خطا در برقراری ارتباط با دستگاه کارتخوان.";
            onFailure(errorMessage);
        }
        else
        {
            var errorCode = posResult.ResponseCode;

            switch (errorCode)
            {
                case "58":
                    errorMessage = "تراکنش توسط کاربر لغو شد.";
                    break;
                case "51":
                    errorMessage = "موجودی کافی در کارت برای انجام تراکنش وجود ندارد.";
                    break;
                case "55":
                    errorMessage = "رمز وارد شده برای کارت نامعتبر است.";
                    break;
                default:
                    errorMessage = posResult.ResponseDescription;
                    break;
            }
            onFailure(errorMessage);
        }
    }

    /// <summary>
    /// Switches the transaction type to goods-and-service purchase before the connection is
    /// prepared.
    /// </summary>
    private bool PurchaseInitialization()
    {
        _transactionType = TransactionType.GoodsAndServicePurchase;

        if (TransactionMediaInitialization())
            return false;

        pcPosFactory.Initialization(_responseLanguage, _accountType, _asyncType);

        return false;
    }

    /// <summary>
    /// Because Send sets the media type to MF5600, this points the factory at the configured
    /// address over LAN and then initializes it with the language, account and async fields.
    /// </summary>
    private bool TransactionMediaInitialization()
    {
        if (_mediaType == MediaType.MF5600)
        {
            pcPosFactory.SetLan(ip);
        }
        pcPosFactory.Initialization(_responseLanguage, _accountType, _asyncType);

        return false;
    }

    public void Setup(PosData setting)
    {
        // Only the address is read; this handler takes no port from the settings.
        ip = setting.IP;
    }

    public BankType GetBankType()
    {
        return BankType.Saderat;
    }
}
