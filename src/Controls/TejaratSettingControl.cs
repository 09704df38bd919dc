/*
 * Adds three boxes to the default terminal settings and carries them both ways: SetSetting fills
 * them after the address and port, and WriteFields copies them back after them.
 */
using PelraVik.Model;
using System.Windows.Forms;

namespace PelraVik.Controls;

/// <summary>
/// Tejarat's terminal also needs its serial number, terminal id and acceptor id.
/// </summary>
public class TejaratSettingControl : DefaultSettingControl
{
    private readonly TextBox serialNumber;
    private readonly TextBox terminalId;
    private readonly TextBox acceptorId;

    public TejaratSettingControl()
    {
        // The base constructor has already placed IP and Port, so these take rows three to five,
        // at tops 120, 165 and 210.
        serialNumber = AddField("SerialNumber", "شماره سریال");
        terminalId = AddField("TerminalId", "شماره ترمینال");
        acceptorId = AddField("AcceptorId", "شماره پذیرنده");
    }

    public override void SetSetting(PosData setting)
    {
        base.SetSetting(setting);
        serialNumber.Text = setting.SerialNumber;
        terminalId.Text = setting.TerminalId;
        acceptorId.Text = setting.AcceptorId;
    }

    protected override void WriteFields()
    {
        base.WriteFields();
        posData.SerialNumber = serialNumber.Text;
        posData.TerminalId = terminalId.Text;
        posData.AcceptorId = acceptorId.Text;
    }
}
