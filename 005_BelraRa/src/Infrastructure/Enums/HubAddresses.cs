using BelraRa.Infrastructure.Constants;

namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// The hub addresses of the Unicard boards, by which the instruments' comports are looked up:
    /// each board sits at its board number.
    /// </summary>
    public enum HubAddresses : byte
    {
        UnicardA = BoardNumbers.UNICARD_7200_PORT_A,
        UnicardB = BoardNumbers.UNICARD_7200_PORT_B,
        UnicardC = BoardNumbers.UNICARD_7200_PORT_C,
        Unicard16 = BoardNumbers.UNICARD_7650_PORT_A,
        Unicard17 = BoardNumbers.UNICARD_7650_PORT_B
    }
}
