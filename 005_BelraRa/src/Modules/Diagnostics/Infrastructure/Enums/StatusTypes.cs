/*
 * Check outcomes; Failed is the zero member, so an unset status reads Failed.
 */
namespace BelraRa.Modules.Diagnostics.Infrastructure.Enums {
  public enum StatusTypes {
    Failed,
    Passed,
    Warning
  }
}
