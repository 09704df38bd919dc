/*
 * Sends a purchase to the card reader over LAN through PcPosFactory, using only the IP address
 * from the saved settings. On a pool thread, Send fixes the media type to MF5600 and queries
 * authorized operations. PurchaseInitialization then sets the purchase transaction type, sets the
 * LAN address and initializes the factory. PcStarterPurchase returns a PosResult that becomes the
 * shared posResult field. Success forwards its RRN when the response code is exactly 00. Fail
 * turns a null result or any other code into a message for onFailure, so both callbacks must
 * already be set.
 */
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Infrastructure;
using System;
using System.Threading.Tasks;
using PelraVik.Controls;
using System.Windows.Forms;
using PelraVik.Model;

namespace PelraVik.Handlers;

public class SamanHandler : IPosHandler
{
    private ResponseLanguage _responseLanguage;
    private AsyncType _asyncType;
    private TransactionType _transactionType;
    private MediaType _mediaType;
    private AccountType _accountType;
    /// <summary>
    /// Created once in the constructor and reused across sales, with Initialization called again
    /// before every purchase.
    /// </summary>
    private PcPosFactory pcPosFactory;
    /// <summary>
    /// Written by Send and read by Success and Fail; the constructor fills it so it is never null
    /// before the first sale.
    /// </summary>
    private PosResult posResult;
    private string ip;
    private Func<string, int> onSuccess;
    private Func<string, int> onFailure;

    public SamanHandler()
    {
        pcPosFactory = new PcPosFactory();
        posResult = new PosResult();
    }

    public virtual string GetDisplayName()
    {
        return "بانک سامان";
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
                // The decimal amount goes as a current-culture string, e.g. 75000m as "75000". The
                // remaining text arguments are empty and userAuthentication is null.
                posResult = pcPosFactory.PcStarterPurchase(amount.ToString(), string.Empty, string.Empty, string.Empty, userAuthentication);
                // Only an exact "00" code counts as success; a null result and every other code,
                // including an empty one, go to Fail.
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
    /// A null result yields the connection-error text. Codes 58, 51 and 55 get fixed Persian
    /// messages, and other codes pass through the library's ResponseDescription.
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
    /// Sets the purchase transaction type and then prepares the LAN connection through
    /// TransactionMediaInitialization.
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
    /// With the MF5600 media type chosen in Send, SetLan receives the stored address before the
    /// factory is initialized.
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
        // The port in the settings is not read; SetLan is given only the address.
        ip = setting.IP;
    }

    public virtual BankType GetBankType()
    {
        return BankType.Saman;
    }
}
