using System.Windows.Forms;

namespace PelraVik.Controls;

/// <summary>
/// A bank button: its Title is shown under its Image.
/// </summary>
public class PosButton : Button
{
    public PosButton()
    {
        TextImageRelation = TextImageRelation.ImageAboveText;
    }

    public string Title
    {
        get => Text;
        set => Text = value;
    }
}
