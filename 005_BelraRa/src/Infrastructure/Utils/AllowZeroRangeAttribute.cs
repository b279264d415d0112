/*
 * Validates that a value is either exactly zero or inside an inclusive minimum-maximum range by
 * parsing its text form as a double. Out-of-range values get the custom message when one was
 * supplied, otherwise a default message naming the bounds. Unparseable text or a thrown exception
 * gets a conversion message.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelraRa.Infrastructure.Utils
{
   internal class AllowZeroRangeAttribute : ValidationAttribute
   {
      #region Fields

      private readonly double _Minumum;
      private readonly double _Maximum;
      private readonly string _CustomErrorMessage;

      #endregion

      #region Constructors

      /// <summary>
      /// Constructor
      /// </summary>
      internal AllowZeroRangeAttribute(double minimum, double maximum, string errorMessage = "")
      {
         _Minumum = minimum;
         _Maximum = maximum;
         _CustomErrorMessage = errorMessage;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      internal AllowZeroRangeAttribute(int minimum, int maximum, string errorMessage = "")
      {
         // The int bounds are widened to double, so both constructors share one comparison path.
         _Minumum = minimum;
         _Maximum = maximum;
         _CustomErrorMessage = errorMessage;
      }

      #endregion

      #region Public Methods

      protected override ValidationResult IsValid(object value, ValidationContext validationContext)
      {
         // convert it to the right type and do the math check
         try
         {
            // Parsing the ToString output accepts strings and any numeric type; a null value makes
            // ToString throw, which the catch turns into the conversion message.
            if (Double.TryParse(value.ToString(), out double rangeVal))
            {
               if (rangeVal == 0)
                  return ValidationResult.Success;

               // Both bounds are inclusive: with minimum 5 and maximum 10, the values 5 and 10
               // pass, 4 fails, and 0 has already passed above.
               if ((rangeVal < _Minumum) || (rangeVal > _Maximum))
               {
                  if (string.IsNullOrEmpty(_CustomErrorMessage))
                     return new ValidationResult(string.Format("Value must be zero or between {0} and {1}.", _Minumum, _Maximum));
                  return new ValidationResult(_CustomErrorMessage);
               }

               return ValidationResult.Success;
            }
         }
         catch (Exception )
         {
            return new ValidationResult("Value cannot be converted. Please enter a valid number.");
         }

         // Text that does not parse as a double gets the conversion message.
         return new ValidationResult("Value cannot be converted. Please enter a valid number.");
      }

      #endregion
   }
}
