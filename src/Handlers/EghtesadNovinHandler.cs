/*
 * EghtesadNovin's card readers take the sale through the same SSP1126 PcPosFactory over LAN as
 * Saman's, so SamanHandler carries it out; only the bank's name and type differ.
 */
using PelraVik.Model;

namespace PelraVik.Handlers;

public class EghtesadNovinHandler : SamanHandler
{
    public override string GetDisplayName()
    {
        return "بانک اقتصاد نوین";
    }

    public override BankType GetBankType()
    {
        return BankType.EghtesadNovin;
    }
}
