/*
 * Picks the step item table for the configured 7200 variant by calling the matching module's
 * factory.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.Common.Modules.StepStatus.Models;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Modules.C2.Process.Steps;
using BelraRa.Modules.Cts.Process.Steps;

namespace BelraRa.Infrastructure.Models.Steps
{
    internal static class E7200StepItemsFactory
    {
        internal static ReadOnlyDictionary<int, IEnumerable<StepItem>> Create(E7200Types e7200Type)
        {
            switch (e7200Type)
            {
                case E7200Types.Is7200Cts:
                    return CtsStepItemFactory.Create();
                case E7200Types.Is7200CtsC2:
                    return C2StepItemFactory.Create();
                case E7200Types.Is7200CtsC117:
                    return C117StepItemFactory.Create();
                // Any E7200Types value without its own case falls back to the plain CTS step
                // items.
                default:
                    return CtsStepItemFactory.Create();
            }
        }
    }
}
