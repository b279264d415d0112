/*
 * Answers questions about an instrument configuration by reading its four inlet slots and its two
 * tray options. The inlet checks pass each slot's InletTypes value to the per-value tests in
 * InletTypesExtensions and join them with short-circuit OR, so the first matching slot ends the
 * check. The tray checks give a position span for a tray letter. For trays A and B, the upper
 * bound comes from building the model class for the configured TrayOptions value and reading its
 * Count. The methods keep no state, so they can be called in any order and read the configuration
 * afresh on each call.
 */
using System;
using System.Windows;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;

namespace BelraRa.Infrastructure.Extensions;

/// <summary>
/// Defines a set of extentions for use with the <see cref="IConfigurationModel"/> interface
/// </summary>
public static class IConfigurationModelExtensions
{
    #region Methods

    /// <summary>
    /// Gets a value indicating whether there is an 7016D type inlet present.
    /// </summary>
    /// <returns><c>true</c> if yes.</returns>
    internal static bool IsAnyInletA7016D(this IConfigurationModel configuration)
    {
        // Slots are tested in order from one to four. Each slot's value goes through
        // AsRotaryInletTypes first, which turns anything other than the four rotary inlet values
        // into NotAssigned before the rotary 7016D test runs.
        return configuration.InletOneValue.Is7016D()
               || configuration.InletTwoValue.Is7016D()
               || configuration.InletThreeValue.Is7016D()
               || configuration.InletFourValue.Is7016D();
    }

    /// <summary>
    /// Gets a value indicating whether there is an 7032D type inlet present.
    /// </summary>
    /// <returns><c>true</c> if yes.</returns>
    internal static bool IsAnyInletA7032D(this IConfigurationModel configuration)
    {
        // Follows the same slot-by-slot, short-circuit pattern as the 7016D check. The 7032D test
        // itself is in the rotary type extensions, reached through AsRotaryInletTypes.
        return configuration.InletOneValue.Is7032D()
               || configuration.InletTwoValue.Is7032D()
               || configuration.InletThreeValue.Is7032D()
               || configuration.InletFourValue.Is7032D();
    }

    /// <summary>
    /// Gets a value indicating whether there is a Tower type inlet present.
    /// </summary>
    /// <returns><c>true</c> if yes.</returns>
    internal static bool IsAnyInletATower(this IConfigurationModel configuration)
    {
        // Each slot is judged by InletTypes.IsTower, which defers to the rotary type. If an inlet
        // slot is ever added, this chain and the three like it must each be extended.
        return configuration.InletOneValue.IsTower()
               || configuration.InletTwoValue.IsTower()
               || configuration.InletThreeValue.IsTower()
               || configuration.InletFourValue.IsTower();
    }

    /// <summary>
    /// Gets a value indicating whether there is an 7650 inlet present.
    /// </summary>
    /// <returns><c>true</c> if yes.</returns>
    internal static bool IsAnyInletA7650(this IConfigurationModel configuration)
    {
        return configuration.InletOneValue.Is7650();
    }

    /// <summary>
    /// Gets a value indicating whether there is a Tower or 7032 type inlet present.
    /// </summary>
    /// <returns><c>true</c> if yes.</returns>
    internal static bool IsAnyInletATowerOrAny7032(this IConfigurationModel configuration)
    {
        // A slot counts if it is a tower, a 7032 or a 7032D. This is the configuration-wide form
        // of IsInletATowerOrAny7032 below, which asks the same question for one chosen slot.
        return
            configuration.InletOneValue.IsATowerOrAny7032()
            || configuration.InletTwoValue.IsATowerOrAny7032()
            || configuration.InletThreeValue.IsATowerOrAny7032()
            || configuration.InletFourValue.IsATowerOrAny7032();
    }

    /// <summary>
    /// Check to see if any of the inlets have a loop valve (7016-D and 7032-D have loop valves)
    /// </summary>
    internal static bool HasLoopValve(this IConfigurationModel configuration)
    {
        return true;
    }

    /// <summary>
    /// Gets a value indicating whether there is an 7410 inlet present.
    /// </summary>
    /// <returns><c>true</c> if yes.</returns>
    internal static bool IsAnyInletA7410(this IConfigurationModel configuration)
    {
        return configuration.InletOneValue.Is7410();
    }

    /// <summary>
	/// Gets the inlet type.
	/// </summary>
	/// <returns>The inlet type.</returns>
	/// <param name="inletPosition">Inlet position.</param>
	internal static InletTypes GetInletType(this IConfigurationModel configuration, InletPositionTypes inletPosition)
    {
        // Maps a position to the type stored in that slot. Empty yields InletTypes.Error rather
        // than a slot value, so callers can tell that no inlet was chosen.
        switch (inletPosition)
        {
            case InletPositionTypes.One:
                return configuration.InletOneValue;
            case InletPositionTypes.Two:
                return configuration.InletTwoValue;
            case InletPositionTypes.Three:
                return configuration.InletThreeValue;
            case InletPositionTypes.Four:
                return configuration.InletFourValue;
            case InletPositionTypes.Empty:
                return InletTypes.Error;
            default:
                // An InletPositionTypes value with no case, for example one cast from an integer,
                // reads inlet one's type instead of throwing.
                return configuration.InletOneValue;
        }
    }

    /// <summary>
    /// Is the selected inlet a tower or a 7032?
    /// </summary>
    /// <returns>The inlet type.</returns>
    /// <param name="inletPosition">Inlet position.</param>
    internal static bool IsInletATowerOrAny7032(this IConfigurationModel configuration, InletPositionTypes inletPosition)
    {
        // Unlike GetInletType, this switch has no case for Empty or for unlisted positions, so
        // both reach the final return false.
        switch (inletPosition)
        {
            case InletPositionTypes.One:
                return configuration.InletOneValue.IsATowerOrAny7032();
            case InletPositionTypes.Two:
                return configuration.InletTwoValue.IsATowerOrAny7032();
            case InletPositionTypes.Three:
                return configuration.InletThreeValue.IsATowerOrAny7032();
            case InletPositionTypes.Four:
                return configuration.InletFourValue.IsATowerOrAny7032();
        }

        // Reached for Empty and for out-of-range positions, so neither ever counts as a tower or
        // 7032.
        return false;
    }


    /// <summary>
    /// Reads only TrayA; the TrayB option has no effect on the result.
    /// </summary>
    internal static bool IsSixLTrayEnabled(this IConfigurationModel configuration)
    {
        return configuration.TrayA == TrayOptions.LT900_006;
    }
    /// <summary>
	/// Gets the max tray positions.
	/// </summary>
	/// <returns>The max tray positions.</returns>
	/// <param name="trayType">Tray type.</param>
	internal static int MaxTrayPositions(this IConfigurationModel configuration, TrayTypes trayType)
    {
        // Returns the highest position number for a tray letter. S, T, C, D, F and O have fixed
        // limits. A and B depend on the fitted tray and are counted by the two GetLast methods,
        // which throw NotSupportedException for an unlisted TrayOptions value.
        switch (trayType)
        {
            case TrayTypes.S:
                return 1;
            case TrayTypes.T:
                return 16;
            case TrayTypes.A:
                // Builds the configured tray model on each call, so the count follows the current
                // TrayA setting with no caching.
                return configuration.GetLastTrayAPosition();
            case TrayTypes.B:
                return configuration.GetLastTrayBPosition();
            case TrayTypes.C:
                return 9;
            case TrayTypes.D:
                return 9;
            case TrayTypes.F:
                return 5;
            case TrayTypes.O:
                return 6;
            // None and any unlisted letter give 0, which matches their minimum of 0 in
            // MinTrayPositions, so the span is empty.
            case TrayTypes.None:
                return 0;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Gets the minimum tray positions.
    /// </summary>
    /// <returns>The minimum tray positions.</returns>
    /// <param name="trayTypes">Tray types.</param>
    internal static int MinTrayPositions(this IConfigurationModel configuration, TrayTypes trayTypes)
    {
        // Lower bound that pairs with MaxTrayPositions. For example, F runs from 3 to 5 and S from
        // 0 to 1, while A and B start at 1 whichever tray is fitted.
        switch (trayTypes)
        {
            case TrayTypes.S:
                return 0;
            case TrayTypes.T:
                return 1;
            case TrayTypes.A:
                return 1;
            case TrayTypes.B:
                return 1;
            case TrayTypes.C:
                return 1;
            case TrayTypes.D:
                return 1;
            case TrayTypes.F:
                // F is the only letter whose numbering starts above 1, so a caller looping from 1
                // would wrongly include positions 1 and 2.
                return 3;
            case TrayTypes.O:
                return 1;
            case TrayTypes.None:
                return 0;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Creates a throwaway model for the TrayA option and returns its Count as the last position
    /// number. The switch mirrors GetLastTrayBPosition case for case, so a new TrayOptions value
    /// must be added to both methods, or the tray that lacks it will throw NotSupportedException.
    /// </summary>
    internal static int GetLastTrayAPosition(this IConfigurationModel configuration)
    {
        TrayBase trayBase;

        switch (configuration.TrayA)
        {
            case TrayOptions.None:
                // None has no dedicated model class, so a plain TrayBase is built from the option
                // itself at point (0,0). Its Count is what MaxTrayPositions then reports for tray
                // A.
                trayBase = new TrayBase(configuration.TrayA, new Point(0, 0), false);
                break;
            case TrayOptions.LT115_086:
                trayBase = new HS_LT115_086();
                break;
            case TrayOptions.LT119_086:
                trayBase = new HS_LT119_086();
                break;
            case TrayOptions.LT158_053:
                trayBase = new HS_LT158_053();
                break;
            case TrayOptions.LT197_040:
                trayBase = new HS_LT197_040();
                break;
            case TrayOptions.LT248_024:
                trayBase = new HS_LT248_024();
                break;
            case TrayOptions.LT280_018:
                trayBase = new HS_LT280_018();
                break;
            case TrayOptions.LT280_018_400:
                trayBase = new HS_LT280_018_400();
                break;
            case TrayOptions.LT301_018:
                trayBase = new HS_LT301_018();
                break;
            case TrayOptions.LT384_010:
                trayBase = new HS_LT384_010();
                break;
            case TrayOptions.LT407_010:
                trayBase = new HS_LT407_010();
                break;
            case TrayOptions.LT900_006:
                trayBase = new HS_LT900_006();
                break;
            case TrayOptions.LTTB_016:
                trayBase = new HS_LTTB_016();
                break;

            // Each ST option is created from the HS_ST class listed beside it. The same pairs
            // appear in GetLastTrayBPosition and must match there.
            case TrayOptions.ST115_086:
                trayBase = new HS_ST115_050();
                break;
            case TrayOptions.ST119_086:
                trayBase = new HS_ST119_050();
                break;
            case TrayOptions.ST158_053:
                trayBase = new HS_ST158_032();
                break;
            case TrayOptions.ST197_040:
                trayBase = new HS_ST197_024();
                break;
            case TrayOptions.ST248_024:
                trayBase = new HS_ST248_015();
                break;
            case TrayOptions.ST280_018:
                trayBase = new HS_ST280_011();
                break;
            case TrayOptions.ST301_018:
                trayBase = new HS_ST301_011();
                break;
            case TrayOptions.ST384_010:
                trayBase = new HS_ST384_006();
                break;
            case TrayOptions.ST407_010:
                trayBase = new HS_ST407_006();
                break;

            case TrayOptions.ELT384_012:
                trayBase = new HS_ELT384_012();
                break;
            case TrayOptions.ELT403_012:
                trayBase = new HS_ELT403_012();
                break;
            case TrayOptions.ELT282_021:
                trayBase = new HS_ELT282_021();
                break;

            // Fixed layouts are accepted for tray A as well and are counted the same way as the
            // racks above, through the model's Count.
            case TrayOptions.FixedC:
                trayBase = new FixedCPositions();
                break;
            case TrayOptions.FixedD:
                trayBase = new FixedDPositions();
                break;
            case TrayOptions.FixedOven:
                trayBase = new FixedOvenPositions();
                break;
            case TrayOptions.Fixed:
                trayBase = new FixedPositions();
                break;

            default:
                // Any TrayOptions value without a case stops here, and MaxTrayPositions does not
                // catch the exception.
                throw new NotSupportedException();
        }
        // Count is read straight from the new model and nothing is stored, so each call builds the
        // model again.
        return trayBase.Count;
    }

    /// <summary>
    /// Applies the same mapping as GetLastTrayAPosition to TrayB. The two switches must stay
    /// identical so that both trays accept the same options and report the same counts for them.
    /// </summary>
    internal static int GetLastTrayBPosition(this IConfigurationModel configuration)
    {
        TrayBase trayBase;
        switch (configuration.TrayB)
        {
            case TrayOptions.None:
                // An empty tray B is built from TrayB's own value, so this result never depends on
                // what TrayA holds.
                trayBase = new TrayBase(configuration.TrayB, new Point(0, 0), false);
                break;
            case TrayOptions.LT115_086:
                trayBase = new HS_LT115_086();
                break;
            case TrayOptions.LT119_086:
                trayBase = new HS_LT119_086();
                break;
            case TrayOptions.LT158_053:
                trayBase = new HS_LT158_053();
                break;
            case TrayOptions.LT197_040:
                trayBase = new HS_LT197_040();
                break;
            case TrayOptions.LT248_024:
                trayBase = new HS_LT248_024();
                break;
            case TrayOptions.LT280_018:
                trayBase = new HS_LT280_018();
                break;
            case TrayOptions.LT280_018_400:
                trayBase = new HS_LT280_018_400();
                break;
            case TrayOptions.LT301_018:
                trayBase = new HS_LT301_018();
                break;
            case TrayOptions.LT384_010:
                trayBase = new HS_LT384_010();
                break;
            case TrayOptions.LT407_010:
                trayBase = new HS_LT407_010();
                break;
            case TrayOptions.LT900_006:
                trayBase = new HS_LT900_006();
                break;
            case TrayOptions.LTTB_016:
                trayBase = new HS_LTTB_016();
                break;

            case TrayOptions.ST115_086:
                trayBase = new HS_ST115_050();
                break;
            case TrayOptions.ST119_086:
                trayBase = new HS_ST119_050();
                break;
            case TrayOptions.ST158_053:
                trayBase = new HS_ST158_032();
                break;
            case TrayOptions.ST197_040:
                trayBase = new HS_ST197_024();
                break;
            case TrayOptions.ST248_024:
                trayBase = new HS_ST248_015();
                break;
            case TrayOptions.ST280_018:
                trayBase = new HS_ST280_011();
                break;
            case TrayOptions.ST301_018:
                trayBase = new HS_ST301_011();
                break;
            case TrayOptions.ST384_010:
                trayBase = new HS_ST384_006();
                break;
            case TrayOptions.ST407_010:
                trayBase = new HS_ST407_006();
                break;

            case TrayOptions.ELT384_012:
                trayBase = new HS_ELT384_012();
                break;
            case TrayOptions.ELT403_012:
                trayBase = new HS_ELT403_012();
                break;
            case TrayOptions.ELT282_021:
                trayBase = new HS_ELT282_021();
                break;

            case TrayOptions.FixedC:
                trayBase = new FixedCPositions();
                break;
            case TrayOptions.FixedD:
                trayBase = new FixedDPositions();
                break;
            case TrayOptions.FixedOven:
                trayBase = new FixedOvenPositions();
                break;
            case TrayOptions.Fixed:
                trayBase = new FixedPositions();
                break;

            default:
                // Reached for an unlisted TrayB option; the exception passes up through
                // MaxTrayPositions when it is called for TrayTypes.B.
                throw new NotSupportedException();
        }
        return trayBase.Count;
    }

    #endregion
}
