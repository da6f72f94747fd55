/*
 * Converts the authentication mode between the enum and its display labels. Parsing ignores case
 * by lowering both the stored labels and the input, so "SINGLE SIGN-ON" gives SINGLE_SIGN_ON.
 */
using System;
using System.Collections.Generic;

namespace NORSALIO.WS
{
    public class ThruAuthModeConvert
    {
        private const string PASSWORD_BASED = "Password-based";
        private const string SSO = "Single sign-on";

        static ThruAuthModeConvert()
        {
            conversionMap = new Dictionary<string, ThruAuthMode>();
            conversionMap.Add(PASSWORD_BASED.ToLower(), ThruAuthMode.PASSWORD_BASED);
            conversionMap.Add(SSO.ToLower(), ThruAuthMode.SINGLE_SIGN_ON);
        }

        private static Dictionary<string, ThruAuthMode> conversionMap;

        public static ThruAuthMode FromString(string mode)
        {
            System.Diagnostics.Debug.Assert(mode != null && mode != String.Empty);
            // An unknown label throws FormatException rather than returning a default.
            if (!conversionMap.ContainsKey(mode.ToLower())) throw new FormatException();
            return conversionMap[mode.ToLower()];
        }

        /// <summary>
        /// Any value other than PASSWORD_BASED is written as the single sign-on label.
        /// </summary>
        public static string ToString(ThruAuthMode mode)
        {
            return mode == ThruAuthMode.PASSWORD_BASED ? PASSWORD_BASED : SSO;
        }
    }
}
