/*
 * Drives the test step end to end against a reader listening on loopback: each case picks a bank,
 * fills its settings, presses the test button and checks the message shown, the reference box, the
 * buttons and the saved terminal. Approved, declined, unreachable and hung-up readers are covered,
 * and so is an amount that is not a number.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using PelraVik.Model;
using SSP1126.PcPos.BaseClasses;
using Xunit;

namespace PelraVik.Tests;

/// <summary>
/// The test step against the card reader stand-in, through each SDK family: Parsian (posButton6),
/// Pasargad (posButton5), SSP1126 (Saman, posButton8, on the SDK's fixed port PcPosFactory.LanPort) and Tejarat
/// (posButton1).
/// </summary>
public class TestSaleTests
{
    /// <summary>
    /// Expected from Pasargad, Saman and Tejarat when nothing listens; Parsian's SDK raises no
    /// reply then, so it has no case here.
    /// </summary>
    private const string ConnectionError = "خطا در برقراری ارتباط با دستگاه کارتخوان.";

    [Theory]
    [InlineData("posButton6", 7001)]
    [InlineData("posButton5", 7002)]
    [InlineData("posButton8", PcPosFactory.LanPort)]
    [InlineData("posButton1", 7003)]
    public void AnApprovedSaleShowsTheReadersReferenceNumberAndSavesTheTerminalVerified(string bankButton, int port)
    {
        // The reader numbers its answers from 1, so this first sale must show reference 000001.
        using var reader = new CardReader(port);
        using var wizard = new Wizard();
        wizard.SetUp(bankButton, port);

        wizard.Click("testBtn");
        // The answer arrives from another thread, so messages are pumped until Finish turns on,
        // for at most ten seconds.
        Assert.True(Wizard.WaitFor(() => wizard.Find<Button>("finishBtn").Enabled));
        Assert.Equal("000001", wizard.Find<TextBox>("transactionId").Text);
        Assert.True(wizard.Find<Button>("testBtn").Enabled);
        Assert.True(Setting.Load().Data.Single().IsVerified);
        // Next saved the terminal unverified once, and the approved sale saved it verified once
        // more.
        Assert.Equal(2, wizard.SettingsUpdated);
    }

    [Theory]
    [InlineData("posButton6", 7001, "55", "رمز وارد شده برای کارت نامعتبر است.")]
    [InlineData("posButton5", 7002, "12", "تراکنش نامعتبر است.")]
    [InlineData("posButton8", PcPosFactory.LanPort, "51", "موجودی کافی در کارت برای انجام تراکنش وجود ندارد.")]
    [InlineData("posButton1", 7003, "203", "شماره پذیرنده نامعتبر است.")]
    public void ADeclinedSaleShowsTheBanksMessageAndSavesTheTerminalUnverified(string bankButton, int port, string code, string message)
    {
        // Every sale gets this code, which each bank turns into its own message.
        using var reader = new CardReader(port, code);
        using var wizard = new Wizard();
        wizard.SetUp(bankButton, port);

        Assert.Equal(message, Wizard.MessageOf(() => wizard.Click("testBtn")));
        Assert.Equal("", wizard.Find<TextBox>("transactionId").Text);
        Assert.False(wizard.Find<Button>("finishBtn").Enabled);
        Assert.False(Setting.Load().Data.Single().IsVerified);
    }

    [Theory]
    [InlineData("posButton5", ConnectionError)]
    [InlineData("posButton8", ConnectionError)]
    [InlineData("posButton1", ConnectionError)]
    public void AnUnreachableReaderShowsTheBanksMessage(string bankButton, string message)
    {
        using var wizard = new Wizard();
        // No reader is started on 8888, which is both the port typed here and the SSP1126 family's
        // fixed port.
        wizard.SetUp(bankButton, 8888);

        Assert.Equal(message, Wizard.MessageOf(() => wizard.Click("testBtn")));
    }

    /// <summary>
    /// The SSP1126 banks, whose SDK throws when the reader takes the sale and hangs up unanswered.
    /// </summary>
    [Theory]
    [InlineData("posButton2")]
    [InlineData("posButton3")]
    [InlineData("posButton4")]
    [InlineData("posButton7")]
    [InlineData("posButton8")]
    public void AReaderThatHangsUpShowsAMessageAndEnablesTheTestAgain(string bankButton)
    {
        // Accepts one connection on the SSP1126 port and closes it at once, so the sale connects
        // but reads no reply.
        var listener = new TcpListener(IPAddress.Loopback, PcPosFactory.LanPort);
        listener.Start();
        listener.BeginAcceptTcpClient(result => listener.EndAcceptTcpClient(result).Close(), null);
        try
        {
            using var wizard = new Wizard();
            wizard.SetUp(bankButton, PcPosFactory.LanPort);

            Assert.NotNull(Wizard.MessageOf(() => wizard.Click("testBtn")));
            Assert.True(wizard.Find<Button>("testBtn").Enabled);
        }
        finally
        {
            // Frees the port for later tests even when an assert fails.
            listener.Stop();
        }
    }

    [Theory]
    [InlineData("")]
    [InlineData("abc")]
    public void AnAmountThatIsNotANumberWarnsAndSendsNothing(string amount)
    {
        using var wizard = new Wizard();
        wizard.SetUp("posButton8", 8888);
        wizard.Find<TextBox>("amount").Text = amount;

        Assert.Equal("لطفا فیلد ها را کامل کنید", Wizard.MessageOf(() => wizard.Click("testBtn")));
        Assert.True(wizard.Find<Button>("testBtn").Enabled);
        Assert.False(wizard.Find<Button>("finishBtn").Enabled);
    }
}
