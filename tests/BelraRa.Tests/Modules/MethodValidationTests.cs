/*
 * Checks the ValidationAttribute limits declared on method view model properties without building
 * a view model: the attributes are read by reflection and run against a bare value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using BelraRa.Modules.Methods.ViewModels.C117;
using BelraRa.Modules.Methods.ViewModels.Cts;
using Xunit;

namespace BelraRa.Tests.Modules
{
    /// <summary>
    /// The limits the method screens put on a value, checked the way their validation checks a
    /// property.
    /// </summary>
    public class MethodValidationTests
    {
        private static bool IsValid<TViewModel>(string property, double value)
        {
            // Passing true for inherit also picks up attributes declared on an overridden base
            // property.
            var attributes = typeof(TViewModel).GetProperty(property).GetCustomAttributes<ValidationAttribute>(true);
            // The context's instance is a plain object, so the check only exercises attributes
            // that judge the value alone. MemberName names the property in any messages.
            var context = new ValidationContext(new object()) { MemberName = property };
            // TryValidateValue runs every attribute and returns false if any of them refuses. The
            // results list is thrown away because only the verdict is asserted.
            return Validator.TryValidateValue(value, context, new List<ValidationResult>(), attributes);
        }

        [Fact]
        public void A_method_value_outside_its_limits_is_refused()
        {
            // 210 passes and 211 fails, so the upper limit is 210 inclusive. 0 also fails, so the
            // range does not reach down to zero.
            Assert.True(IsValid<CtsMethodViewModel>(nameof(CtsMethodViewModel.M1MidRampTemperature), 210));
            Assert.False(IsValid<CtsMethodViewModel>(nameof(CtsMethodViewModel.M1MidRampTemperature), 211));
            Assert.False(IsValid<CtsMethodViewModel>(nameof(CtsMethodViewModel.M1MidRampTemperature), 0));
            Assert.False(IsValid<CtsMethodViewModel>(nameof(CtsMethodViewModel.M1CoolPurgeVolume), 101));
        }

        [Fact]
        public void A_zone_that_may_be_off_takes_zero_but_nothing_else_outside_its_limits()
        {
            // 0 and 170 pass while 20 and 171 fail. The zone accepts 0 as its off value; otherwise
            // it accepts only a range that tops out at 170 and starts above 20.
            Assert.True(IsValid<C117MethodViewModel>(nameof(C117MethodViewModel.BulkHead1BakeOutTemperature), 0));
            Assert.True(IsValid<C117MethodViewModel>(nameof(C117MethodViewModel.BulkHead1BakeOutTemperature), 170));
            Assert.False(IsValid<C117MethodViewModel>(nameof(C117MethodViewModel.BulkHead1BakeOutTemperature), 20));
            Assert.False(IsValid<C117MethodViewModel>(nameof(C117MethodViewModel.BulkHead1BakeOutTemperature), 171));
        }
    }
}
