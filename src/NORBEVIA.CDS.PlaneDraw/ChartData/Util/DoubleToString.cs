/*
 * Formats doubles as strings with a caller-chosen number of decimal places, either in scientific
 * notation or as plain fixed-point numbers. Both static methods map the place count to a .NET
 * custom numeric format string through a switch. Zero or negative counts mean no decimals, and
 * counts above 20 are capped at 20. No format provider is passed, so the decimal separator follows
 * the current culture.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData.Util
{
    public class DoubleToString
    {
        /// <summary>
        /// Only the static members do any work; this constructor is empty.
        /// </summary>
        public DoubleToString()
        {
        }

        //double type -> string : 과학적 표현
        public static string ScientificExpression(double data, int decinalPlaces)
        {
            // With no decimal places, the pattern keeps one mantissa digit and a signed exponent
            // of at least two digits, so 12345.678 becomes "1E+04".
            if (decinalPlaces <= 0)
                return string.Format("{0:0E+00}", data);
            else
            {
                // Each case adds one more mantissa fraction digit. With 2 places, 12345.678 rounds
                // to "1.23E+04", and 0.00123 with 1 place gives "1.2E-03".
                switch (decinalPlaces)
                {
                    case 1:
                        return string.Format("{0:0.0E+00}", data);
                    case 2:
                        return string.Format("{0:0.00E+00}", data);
                    case 3:
                        return string.Format("{0:0.000E+00}", data);
                    case 4:
                        return string.Format("{0:0.0000E+00}", data);
                    case 5:
                        return string.Format("{0:0.00000E+00}", data);
                    case 6:
                        return string.Format("{0:0.000000E+00}", data);
                    case 7:
                        return string.Format("{0:0.0000000E+00}", data);
                    case 8:
                        return string.Format("{0:0.00000000E+00}", data);
                    case 9:
                        return string.Format("{0:0.000000000E+00}", data);
                    case 10:
                        return string.Format("{0:0.0000000000E+00}", data);
                    case 11:
                        return string.Format("{0:0.00000000000E+00}", data);
                    case 12:
                        return string.Format("{0:0.000000000000E+00}", data);
                    case 13:
                        return string.Format("{0:0.0000000000000E+00}", data);
                    case 14:
                        return string.Format("{0:0.00000000000000E+00}", data);
                    case 15:
                        return string.Format("{0:0.000000000000000E+00}", data);
                    case 16:
                        return string.Format("{0:0.0000000000000000E+00}", data);
                    case 17:
                        return string.Format("{0:0.00000000000000000E+00}", data);
                    case 18:
                        return string.Format("{0:0.000000000000000000E+00}", data);
                    case 19:
                        return string.Format("{0:0.0000000000000000000E+00}", data);
                    case 20:
                        return string.Format("{0:0.00000000000000000000E+00}", data);
                }

                // Counts above 20 have no case and fall out of the switch to this line, so they
                // are formatted with 20 mantissa fraction digits.
                return string.Format("{0:0.00000000000000000000E+00}", data);
            }
        }

        //double type -> string : 일반적인 표현
        public static string NumberExpression(double data, int decinalPlaces)
        {
            // Zero or negative counts round to a whole number, so 3.6 gives "4".
            if (decinalPlaces <= 0)
                return string.Format("{0:0}", data);
            else
            {
                // The pattern has exactly as many fraction digits as requested and pads with
                // zeros: 3.14159 with 2 places gives "3.14", and 2.5 with 3 places gives "2.500".
                switch (decinalPlaces)
                {
                    case 1:
                        return string.Format("{0:0.0}", data);
                    case 2:
                        return string.Format("{0:0.00}", data);
                    case 3:
                        return string.Format("{0:0.000}", data);
                    case 4:
                        return string.Format("{0:0.0000}", data);
                    case 5:
                        return string.Format("{0:0.00000}", data);
                    case 6:
                        return string.Format("{0:0.000000}", data);
                    case 7:
                        return string.Format("{0:0.0000000}", data);
                    case 8:
                        return string.Format("{0:0.00000000}", data);
                    case 9:
                        return string.Format("{0:0.000000000}", data);
                    case 10:
                        return string.Format("{0:0.0000000000}", data);
                    case 11:
                        return string.Format("{0:0.00000000000}", data);
                    case 12:
                        return string.Format("{0:0.000000000000}", data);
                    case 13:
                        return string.Format("{0:0.0000000000000}", data);
                    case 14:
                        return string.Format("{0:0.00000000000000}", data);
                    case 15:
                        return string.Format("{0:0.000000000000000}", data);
                    case 16:
                        return string.Format("{0:0.0000000000000000}", data);
                    case 17:
                        return string.Format("{0:0.00000000000000000}", data);
                    case 18:
                        return string.Format("{0:0.000000000000000000}", data);
                    case 19:
                        return string.Format("{0:0.0000000000000000000}", data);
                    case 20:
                        return string.Format("{0:0.00000000000000000000}", data);
                    // Counts above 20 reach this explicit default branch and get the same 20-digit
                    // result that ScientificExpression produces after its switch.
                    default:
                        return string.Format("{0:0.00000000000000000000}", data);
                }
            }
        }
    }
}
