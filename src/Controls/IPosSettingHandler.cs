/*
 * A bank's settings control as the wizard drives it: it shows the bank image, fills its fields from
 * a terminal, tells whether every field is filled, and saves the fields back into that terminal.
 */
using System.Drawing;
using PelraVik.Model;

namespace PelraVik.Controls;

public interface IPosSettingHandler
{
    void SetImage(Image image);
    void SetSetting(PosData setting);
    bool ValidateSetting();
    void SaveSetting(string displayName, bool isVerified, BankType bankType);
}
