/*
 * Carries out a card sale over LAN through PcPosFactory, with the reader address taken from Setup.
 * Send runs on a pool thread. It sets MF5600 as the media type, requests authorized operations,
 * and calls PurchaseInitialization to switch to a goods-and-service purchase, set the LAN address
 * and initialize the factory. It then asks PcStarterPurchase for the sale. The returned PosResult
 * is kept in posResult. Success hands its RRN to onSuccess when the code is "00", and Fail builds
 * the failure message from the same field.
 */
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Infrastructure;
using System;
using System.Threading.Tasks;
using PelraVik.Controls;
using System.Windows.Forms;
using PelraVik.Model;

namespace PelraVik.Handlers;

public class SepahHandler : IPosHandler
{
    private ResponseLanguage _responseLanguage;
    private AsyncType _asyncType;
    private TransactionType _transactionType;
    private MediaType _mediaType;
    private AccountType _accountType;

    /// <summary>
    /// Built in the constructor and kept for the handler's lifetime; every Send initializes it
    /// again before purchasing.
    /// </summary>
    private PcPosFactory pcPosFactory;
    /// <summary>
    /// Shared state between Send, Success and Fail; each sale overwrites it with the factory's
    /// result.
    /// </summary>
    private PosResult posResult;
    private string ip;
    private Func<string, int> onSuccess;
    private Func<string, int> onFailure;

    public SepahHandler()
    {
        pcPosFactory = new PcPosFactory();
        posResult = new PosResult();
    }

    public string GetDisplayName()
    {
        return "بانک سپه";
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
                // Sends the amount as its current-culture ToString form, e.g. 120000m as "120000",
                // with three empty strings and a null authentication value.
                posResult = pcPosFactory.PcStarterPurchase(amount.ToString(), string.Empty, string.Empty, string.Empty, userAuthentication);
                // A missing result is routed to Fail, which reports the connection-error text for
                // null.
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
    /// Matches the response code as an exact string. 58, 51 and 55 have fixed Persian texts, and
    /// anything else reports ResponseDescription as given by the library.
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

    public void Setup(PosData setting)
    {
        // Only the address is stored; the factory is told nothing about a port.
        ip = setting.IP;
    }

    /// <summary>
    /// Sets the purchase transaction type and then hands over to TransactionMediaInitialization for
    /// the connection setup.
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
    /// For MF5600, the media type set by Send, SetLan receives the stored address before the
    /// factory is initialized with the language, account and async fields.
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

    public BankType GetBankType()
    {
        return BankType.Sepah;
    }
}
