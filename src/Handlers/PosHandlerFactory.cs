/*
 * Maps each BankType to a new handler for its test sale; Mellat and EghtesadNovin get subclasses
 * of SamanHandler.
 */
using System;
using PelraVik.Model;

namespace PelraVik.Handlers;

public static class PosHandlerFactory
{
    public static IPosHandler Build(BankType bankType)
    {
        // Any value outside the eight named members, such as a cast int, throws instead of
        // yielding null.
        return bankType switch
        {
            BankType.Mellat => new MellatHandler(),
            BankType.Parsian => new ParsianHandler(),
            BankType.Tejarat => new TejaratHandler(),
            BankType.Saderat => new SaderatHandler(),
            BankType.EghtesadNovin => new EghtesadNovinHandler(),
            BankType.Pasargad => new PasargadHandler(),
            BankType.Sepah => new SepahHandler(),
            BankType.Saman => new SamanHandler(),
            _ => throw new ArgumentOutOfRangeException(nameof(bankType))
        };
    }
}
