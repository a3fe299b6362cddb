/*
 * Caches reflection data for four color classes so a color properties page can list and edit their
 * fields generically. Each class has a Type handle and an array of its public fields. The arrays
 * are built once, when the static class is first used, and are then shared by all callers.
 */
using System;
using System.Reflection;

using Talrenix.Imaging;
using Talrenix.Cfm.Imaging;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// C#  statics wrapped in a class for color properties page
    /// </summary>
    public static class ColorProperties
    {
        #region Fields (5)
        /// <summary>
        /// These four Type fields name the same classes whose field arrays are cached below, so a
        /// caller can pair each type with its field list.
        /// </summary>
        public static readonly Type CurveType = typeof(CurveImageColors);
        public static readonly Type TrendType = typeof(CfmTrendGraphColors);
        public static readonly Type ThumbType = typeof(ThumbColors);
        public static readonly Type ClassType = typeof(ClassificationColors);

        public static readonly FieldInfo[] CurveFields = typeof(CurveImageColors).GetFields(
            BindingFlags.Public | BindingFlags.Instance);

        public static readonly FieldInfo[] TrendFields = typeof(CfmTrendGraphColors).GetFields(
            BindingFlags.Public | BindingFlags.Instance);

        public static readonly FieldInfo[] ThumbFields = typeof(ThumbColors).GetFields(
            BindingFlags.Public | BindingFlags.Instance);

        /// <summary>
        /// Unlike the other three arrays, this one also takes public static fields of
        /// ClassificationColors, so its entries may not be tied to any instance.
        /// </summary>
        public static readonly FieldInfo[] ClassFields = typeof(ClassificationColors).GetFields(
            BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        #endregion Fields

    } // end class ColorProperties
} // end Talrenix.Cfm.Library
