/*
 * One card terminal as the wizard edits it and the settings file stores it. Name is the BankType's
 * name, which also names the bank's image resource once lower-cased.
 */
using System;

namespace PelraVik.Model;

public class PosData
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string DisplayName { get; set; }
    public BankType BankType { get; set; }
    public string IP { get; set; }
    /// <summary>
    /// Kept as text; the handlers that use a port int.Parse it.
    /// </summary>
    public string Port { get; set; }
    public string SerialNumber { get; set; }
    public string AcceptorId { get; set; }
    public string TerminalId { get; set; }
    public bool IsVerified { get; set; }
}
