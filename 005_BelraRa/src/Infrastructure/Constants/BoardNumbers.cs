/*
 * Board numbers for the rotary autosampler inlets and for the 7650 and 7200 unicard ports; they
 * match the Unicard resource numbers that Files.InstallUnicards installs.
 */
namespace BelraRa.Infrastructure.Constants;

public static class BoardNumbers
{
    // Rotary as inlets
    public const byte ROTARY_AS_INLET_1 = 7;
    public const byte ROTARY_AS_INLET_2 = 8;
    public const byte ROTARY_AS_INLET_3 = 9;

    // 7650
    public const byte UNICARD_7650_PORT_A = 16;
    public const byte UNICARD_7650_PORT_B = 17;

    // 7200
    public const byte UNICARD_7200_PORT_A = 4;
    public const byte UNICARD_7200_PORT_B = 5;
    public const byte UNICARD_7200_PORT_C = 6;
}
