/*
 * Settings of a terminal reached by address and port: the bank image and a labelled text box per
 * field. SetSetting keeps the terminal it is given, and SaveSetting writes the fields into that very
 * terminal, which the test step then sends with, before storing it in the settings file by Id.
 * TejaratSettingControl adds its fields through AddField, SetSetting and WriteFields.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelraVik.Model;

namespace PelraVik.Controls;

public class DefaultSettingControl : UserControl, IPosSettingHandler
{
    private readonly PictureBox pictureBox;
    private readonly TextBox ip;
    private readonly TextBox port;
    private int fieldCount;
    protected PosData posData;

    public DefaultSettingControl()
    {
        Size = new Size(1051, 543);
        pictureBox = new PictureBox
        {
            Anchor = AnchorStyles.Top | AnchorStyles.Right,
            BackColor = Color.White,
            BorderStyle = BorderStyle.FixedSingle,
            Location = new Point(751, 10),
            Size = new Size(290, 221),
            SizeMode = PictureBoxSizeMode.Zoom
        };
        Controls.Add(pictureBox);
        ip = AddField("IP", "آدرس IP");
        port = AddField("Port", "پورت");
    }

    /// <summary>
    /// Adds a labelled text box below the ones before it.
    /// </summary>
    protected TextBox AddField(string name, string title)
    {
        var top = 30 + fieldCount++ * 45;
        Controls.Add(new Label { Text = title, Location = new Point(560, top + 3), AutoSize = true });
        var textBox = new TextBox { Name = name, Location = new Point(330, top), Size = new Size(219, 27) };
        Controls.Add(textBox);
        return textBox;
    }

    public void SetImage(Image image)
    {
        pictureBox.Image = image;
    }

    public virtual void SetSetting(PosData setting)
    {
        posData = setting;
        ip.Text = setting.IP;
        port.Text = setting.Port;
    }

    public bool ValidateSetting()
    {
        return Controls.OfType<TextBox>().All(x => !string.IsNullOrWhiteSpace(x.Text));
    }

    public void SaveSetting(string displayName, bool isVerified, BankType bankType)
    {
        WriteFields();
        posData.DisplayName = displayName;
        posData.IsVerified = isVerified;
        posData.BankType = bankType;
        Setting.Load().Save(posData);
    }

    protected virtual void WriteFields()
    {
        posData.IP = ip.Text;
        posData.Port = port.Text;
    }
}
