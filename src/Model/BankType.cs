/*
 * The eight banks; default JSON stores them as numbers, so keep their order.
 */
namespace PelraVik.Model;

public enum BankType
{
    Mellat,
    Parsian,
    Tejarat,
    Saderat,
    EghtesadNovin,
    Pasargad,
    Sepah,
    Saman
}
