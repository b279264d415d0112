/*
 * Builds the fixed set of CTS step labels for the step status display and returns it read-only
 * under key 0. Each StepItem pairs an id string with a caption. Step 12 is a parent whose
 * sub-items are Preflush, Cool Purge and Preheat, with slash items between them. The other entries
 * are flat items with ids 0 to 21, in id order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.Common.Modules.StepStatus.Models;

namespace BelraRa.Modules.Cts.Process.Steps {
    internal static class CtsStepItemFactory {
        public static ReadOnlyDictionary<int, IEnumerable<StepItem>> Create() {
            var retIDictionary = new Dictionary<int, IEnumerable<StepItem>>();
            var m1M2StepItem = new StepItem("12", "M1- ");
            var sep1 = new StepItem("Sep1", "/");
            var preflushItem = new StepItem("12A", "Preflush");
            var coolPurge = new StepItem("12D", "Cool Purge");
            var preheatM2 = new StepItem("12E", "Preheat");
            m1M2StepItem.AddSubStepItem(preflushItem);
            // The same sep1 instance is added twice, so both separators under step 12 are one
            // object, and a change to it shows in both places.
            m1M2StepItem.AddSubStepItem(sep1);
            m1M2StepItem.AddSubStepItem(coolPurge);
            m1M2StepItem.AddSubStepItem(sep1);
            m1M2StepItem.AddSubStepItem(preheatM2);
            var cts_step_item_collection = new ObservableCollection<StepItem>() {
                new StepItem("0","Idle"),
                new StepItem("1", "Zone Equilibration"),
                new StepItem("2", "Wait GC Ready"),
                new StepItem("3", "Cool Traps"),
                new StepItem("4", "Select Int. Std. Position"),
                new StepItem("5", "Preconcentrate Int. Std."),
                new StepItem("6", "Select Cal. Std. Position"),
                new StepItem("7", "Preconcentrate Cal. Std."),
                new StepItem("8", "Select Sample Position"),
                new StepItem("9", "Preconcentrate Sample"),
                new StepItem("10", "Select Flush Position"),
                new StepItem("11", "Flush with Helium"),
                m1M2StepItem,
                new StepItem("13", "M1 -> M2 Transfer"),
                new StepItem("14", "GC Ready"),
                new StepItem("15", "Preheat M2"),
                new StepItem("16", "M2 Hold"),
                new StepItem("17", "Injection"),
                new StepItem("18", "Sample Flush"),
                new StepItem("19", "M2 Pre Flush Bake"),
                new StepItem("20", "M1 M2 Bake"),
                new StepItem("21", "Post Injection Delay"),
            };
            // Only key 0 is filled, so a lookup of any other key finds no entry.
            retIDictionary.Add(0, cts_step_item_collection);
            // The wrapper holds the dictionary without copying it, but no other reference to that
            // dictionary leaves this method, so callers cannot change the mapping.
            return new ReadOnlyDictionary<int, IEnumerable<StepItem>>(retIDictionary);
        }
    }
}
