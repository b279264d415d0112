/*
 * Compile-time string identifiers for instrument and inlet models. As const values they are copied
 * into each assembly that references them, so a change needs those assemblies rebuilt.
 */
namespace BelraRa.Infrastructure.Constants {
  public static class InstrumentIds {
    public const string E7200_OVERRIDE_KEY = "7200Hub";

    public const string CTS_7200 = "E7200 CTS";
    public const string CTS_C2_7200 = "E7200 CTS C2";
    public const string CTS_C117_7200 = "E7200 CTS C117";

    public const string E7016CA2 = "E7016";
    public const string E7016D   = "7016D";
    public const string E7032    = "7032";
    public const string E7032D   = "7032D";
    public const string E7410    = "7410";
    public const string E7650    = "E7650";
    public const string LEGACY_7200 = "E7200";
  }
}
