/*
 * Answers yes-or-no questions about an E7650Types value by plain equality.
 * GetIs7650LXOptionSelected first rejects Error through CheckIsValid7650Type and then tests for
 * E7650LX, so for every value it gives the same result as Is7650LX.
 */
using System;

namespace BelraRa.Infrastructure.Enums
{
    public static class E7650Type
    {
        public static bool GetIs7650LXOptionSelected(E7650Types E7650Value)
        {
            var result = false;

            var check = CheckIsValid7650Type(E7650Value);
            if (check)
            {
                if (E7650Value.Equals(E7650Types.E7650LX))
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns false for Error, and every other member counts as valid.
        /// </summary>
        private static bool CheckIsValid7650Type(E7650Types E7650Value)
        {
            var result = true;

            if (E7650Value.Equals(null) || E7650Value.Equals(E7650Types.Error))
                result = false;

            return result;
        }

        public static bool Is7650LX(this E7650Types type)
        {
            return type == E7650Types.E7650LX;
        }

        public static bool IsMillionaire(this E7650Types type)
        {
            return type == E7650Types.Millionaire;
        }
    }
}
