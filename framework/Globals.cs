using System;
using System.Configuration;
using System.Globalization;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Settings and state shared by the parts of the program.
    /// </summary>
    public static partial class Globals
    {
        #region Pressure

        private static string pressureUnits;

        /// <summary>
        /// Reads the pressure units again from the "PressureUnits" setting (psi, bar or kPa;
        /// psi when unset).
        /// </summary>
        public static void ResetPressureUnits()
        {
            string units = ConfigurationManager.AppSettings["PressureUnits"];
            pressureUnits = (units == "bar" || units == "kPa") ? units : "psi";
        }

        public static string PressureUnits
        {
            get
            {
                if (pressureUnits == null)
                {
                    ResetPressureUnits();
                }
                return pressureUnits;
            }
        }

        /// <summary>
        /// Factor from the instrument's psi to the display units.
        /// </summary>
        public static double PressureConversionFactor
        {
            get
            {
                switch (PressureUnits)
                {
                    case "bar": return 0.0689476;
                    case "kPa": return 6.89476;
                    default: return 1.0;
                }
            }
        }

        /// <summary>
        /// Decimals of a pressure in the display units.
        /// </summary>
        public static int PressurePrecision
        {
            get { return PressureUnits == "bar" ? 1 : 0; }
        }

        /// <summary>
        /// An instrument pressure (psi, invariant text) in the display units and the current culture.
        /// </summary>
        public static string LocalizePressure(string raw)
        {
            return LocalizePressure(raw, PressurePrecision);
        }

        public static string LocalizePressure(string raw, int precision)
        {
            double psi = double.Parse(raw, CultureInfo.InvariantCulture);
            return (psi * PressureConversionFactor).ToString("F" + precision, CultureInfo.CurrentCulture);
        }

        #endregion

        /// <summary>
        /// Set when the user stops the flow; a running startup ends on it.
        /// </summary>
        public static bool stoppedFlow;
    }
}
