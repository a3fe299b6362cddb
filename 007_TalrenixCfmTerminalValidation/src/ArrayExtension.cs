/*
 * Extension methods that copy float or int arrays into new double arrays of the same length.
 */
using System;

namespace Talrenix.Cfm.TerminalValidation
{
    public static class ArrayExtension
    {
        public static double[] FloatToDouble(this float[] arr)
        {
            // Each widening is exact, and a null array makes ConvertAll throw
            // ArgumentNullException.
            return Array.ConvertAll(arr, x => (double)x);
        }

        public static double[] IntToDouble(this int[] arr)
        {
            return Array.ConvertAll(arr, x => (double)x);
        }
    }
}
