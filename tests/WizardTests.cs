/*
 * Walks the wizard through its buttons: bank choice on tabPage1, the bank's settings on tabPage2,
 * the test step on tabPage3. The cases check which buttons each step shows or enables, that Next
 * saves the terminal unverified only when every field is filled, that Previous, Finish and Exit
 * move or close the form, and that OpenPosByName and OpenPosById jump to a bank's settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelraVik.Controls;
using PelraVik.Model;
using SSP1126.PcPos.BaseClasses;
using Xunit;

namespace PelraVik.Tests;

public class WizardTests
{
    /// <summary>
    /// Also expected in TestSaleTests when the amount is not a number.
    /// </summary>
    private const string Warning = "لطفا فیلد ها را کامل کنید";

    [Fact]
    public void StartsAtTheBankChoiceWithTabsThatCannotBeClicked()
    {
        using var wizard = new Wizard();

        Assert.Equal("tabPage1", wizard.Step);
        // One button per BankType member.
        Assert.Equal(8, wizard.Find<FlowLayoutPanel>("flowLayoutPanel1").Controls.OfType<PosButton>().Count());
        Assert.False(wizard.Find<Button>("nextBtn").Enabled);
        Assert.False(wizard.Find<Button>("previousBtn").Enabled);
        Assert.False(wizard.Find<Button>("finishBtn").Visible);

        // Selecting a tab directly must not move the wizard; only its buttons change step.
        wizard.Find<TabControl>("tabControl1").SelectedIndex = 1;
        Assert.Equal("tabPage1", wizard.Step);
    }

    [Theory]
    [InlineData("posButton2", typeof(DefaultSettingControl), "بانک ملت")]
    [InlineData("posButton6", typeof(DefaultSettingControl), "بانک پارسیان")]
    [InlineData("posButton1", typeof(TejaratSettingControl), "بانک تجارت")]
    [InlineData("posButton3", typeof(DefaultSettingControl), "بانک صادرات")]
    [InlineData("posButton4", typeof(DefaultSettingControl), "بانک اقتصاد نوین")]
    [InlineData("posButton5", typeof(DefaultSettingControl), "بانک پاسارگاد")]
    [InlineData("posButton7", typeof(DefaultSettingControl), "بانک سپه")]
    [InlineData("posButton8", typeof(DefaultSettingControl), "بانک سامان")]
    public void EachBankButtonOpensItsOwnSettings(string bankButton, Type settingControl, string bankName)
    {
        using var wizard = new Wizard();
        wizard.Click(bankButton);

        Assert.Equal("tabPage2", wizard.Step);
        // Single fails unless the panel holds just the chosen bank's control.
        var settings = wizard.Find<Panel>("panelSettings").Controls.Cast<Control>().Single();
        Assert.IsType(settingControl, settings);
        Assert.NotNull(settings.Controls.OfType<PictureBox>().Single().Image);
        Assert.Equal("", wizard.Find<TextBox>("IP").Text);
        Assert.True(wizard.Find<Button>("nextBtn").Enabled);
        Assert.True(wizard.Find<Button>("previousBtn").Enabled);

        wizard.SetUp(bankButton, 7000);
        Assert.Equal("دستگاه کارت خوان " + bankName, wizard.Find<Label>("posTitleTab3").Text);
    }

    [Fact]
    public void NextWithAnEmptyFieldWarnsAndSavesNothing()
    {
        using var wizard = new Wizard();
        wizard.Click("posButton8");
        // Port stays empty, so the field check fails.
        wizard.Find<TextBox>("IP").Text = "127.0.0.1";

        Assert.Equal(Warning, Wizard.MessageOf(() => wizard.Click("nextBtn")));
        Assert.Equal("tabPage2", wizard.Step);
        // Each wizard deletes settings.json first, so no file shows that Next saved nothing.
        Assert.False(File.Exists(Wizard.SettingsFile));
        Assert.Equal(0, wizard.SettingsUpdated);
    }

    [Fact]
    public void NextSavesTheTerminalUnverifiedAndShowsTheTestStep()
    {
        using var wizard = new Wizard();
        wizard.SetUp("posButton1", 7000);

        var saved = Setting.Load().Data.Single();
        // SetUp types 1 into the three Tejarat-only boxes, and Next stores them with the address
        // and port typed.
        Assert.Equal((BankType.Tejarat, "بانک تجارت", "127.0.0.1", "7000", "1", "1", "1", false),
            (saved.BankType, saved.DisplayName, saved.IP, saved.Port, saved.SerialNumber, saved.TerminalId, saved.AcceptorId, saved.IsVerified));
        Assert.Equal(1, wizard.SettingsUpdated);
        Assert.Equal("tabPage3", wizard.Step);
        Assert.NotNull(wizard.Find<PictureBox>("posPictureBoxTab3").Image);
        Assert.True(wizard.Find<Button>("finishBtn").Visible);
        // Finish appears on the test step but stays off until an approved sale.
        Assert.False(wizard.Find<Button>("finishBtn").Enabled);
    }

    [Fact]
    public void PreviousGoesBackToTheSettingsThenToTheBankChoice()
    {
        using var wizard = new Wizard();
        wizard.SetUp("posButton8", 8888);

        wizard.Click("previousBtn");
        Assert.Equal("tabPage2", wizard.Step);
        Assert.True(wizard.Find<Button>("nextBtn").Enabled);
        // Finish hides again once the wizard leaves the test step.
        Assert.False(wizard.Find<Button>("finishBtn").Visible);

        wizard.Click("previousBtn");
        Assert.Equal("tabPage1", wizard.Step);
        Assert.False(wizard.Find<Button>("nextBtn").Enabled);
        Assert.False(wizard.Find<Button>("previousBtn").Enabled);
    }

    [Fact]
    public void FinishAfterATestSaleRaisesSettingsUpdatedAndCloses()
    {
        // SSP1126 banks dial PcPosFactory.LanPort whatever Port holds, so the reader must listen
        // there.
        using var reader = new CardReader(PcPosFactory.LanPort);
        using var wizard = new Wizard();
        wizard.SetUp("posButton8", PcPosFactory.LanPort);
        wizard.Click("testBtn");
        Assert.True(Wizard.WaitFor(() => wizard.Find<Button>("finishBtn").Enabled));

        wizard.Click("finishBtn");
        Assert.True(wizard.Form.IsDisposed);
        // One update each from Next, the approved sale and Finish.
        Assert.Equal(3, wizard.SettingsUpdated);
        Assert.True(Setting.Load().Data.Single().IsVerified);
    }

    [Fact]
    public void ExitCloses()
    {
        using var wizard = new Wizard();
        wizard.Click("exitBtn");
        Assert.True(wizard.Form.IsDisposed);
    }

    [Fact]
    public void OpenPosByNameOpensOnlyAnExactBankName()
    {
        using var wizard = new Wizard();

        // Names match BankType members case-sensitively, so lower-case tejarat leaves the bank
        // choice shown.
        wizard.Form.OpenPosByName("tejarat");
        Assert.Equal("tabPage1", wizard.Step);

        wizard.Form.OpenPosByName("Tejarat");
        Assert.Equal("tabPage2", wizard.Step);
        Assert.IsType<TejaratSettingControl>(wizard.Find<Panel>("panelSettings").Controls[0]);
    }

    [Fact]
    public void OpenPosByIdReopensASavedTerminalWithItsValues()
    {
        // The first wizard saves a Tejarat terminal; the second keeps settings.json so that
        // terminal can be reopened by Id.
        using (var first = new Wizard())
            first.SetUp("posButton1", 7000);
        var saved = Setting.Load().Data.Single();
        using var wizard = new Wizard(keepSettings: true);

        // An Id that is not in the file leaves the bank choice shown.
        wizard.Form.OpenPosById(Guid.NewGuid());
        Assert.Equal("tabPage1", wizard.Step);

        wizard.Form.OpenPosById(saved.Id);
        Assert.Equal("tabPage2", wizard.Step);
        Assert.Equal("7000", wizard.Find<TextBox>("Port").Text);
        Assert.Equal("1", wizard.Find<TextBox>("SerialNumber").Text);

        // Next after a change replaces the entry with the same Id instead of adding one, so Single
        // still finds one terminal.
        wizard.Find<TextBox>("Port").Text = "7001";
        wizard.Click("nextBtn");
        var resaved = Setting.Load().Data.Single();
        Assert.Equal((saved.Id, "7001"), (resaved.Id, resaved.Port));
    }
}
