/*
 * One bank's card terminal: its name, its settings control, and a test sale. Setup takes the
 * terminal's settings; both callbacks are set before Send, which reports through one of them,
 * usually from another thread.
 */
using System;
using System.Windows.Forms;
using PelraVik.Model;

namespace PelraVik.Handlers;

public interface IPosHandler
{
    string GetDisplayName();
    Control GetSettingControl();
    void OnSuccess(Func<string, int> fn);
    void OnFailure(Func<string, int> fn);
    void Send(decimal amount);
    void Setup(PosData setting);
    BankType GetBankType();
}
