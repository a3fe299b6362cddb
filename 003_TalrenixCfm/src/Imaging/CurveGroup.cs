/*
 * Holds one colour's set of integer curves together with the tallest height passed in, and saves
 * or loads collections of these groups with a BinaryFormatter. Parse appends a curve and can only
 * raise MaxHeight; Clear empties the list and resets MaxHeight to 1. Serialize and Deserialize
 * share one static formatter, and its binder limits which types reading a file may create.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
namespace Talrenix.Cfm.Imaging
{
  #region CurveGroup class

  [Serializable]
  public class CurveGroup
  {
    /// <summary>
    /// The binder applies only when deserializing. Writing goes through the same shared instance
    /// unchanged.
    /// </summary>
    static readonly System.Runtime.Serialization.Formatters.Binary.BinaryFormatter _binFormatter =
      new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new CurveGroupBinder() };

    #region public static methods

    public static void Serialize(IEnumerable<CurveGroup> set, string path)
    {
      // FileMode.Create replaces any existing file at path.
      using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create))
      {
        _binFormatter.Serialize(fs, set);
        fs.Flush();
        fs.Close();
      }
    }

    public static IEnumerable<CurveGroup> Deserialize(string path)
    {
      using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open))
        return _binFormatter.Deserialize(fs) as IEnumerable<CurveGroup>;
    }

    #endregion public static methods

    #region fields

    int _maxheight = 1;
    readonly List<IList<int>> _curves = new List<IList<int>>();
    Color _c;
    int _width = 1;
    string _s = "";

    #endregion fields

    #region construction

    /// <summary>
    /// Ctor.
    /// </summary>
    public CurveGroup(Color c)
    {
      _c = c;
    }

    #endregion construction

    #region public properties

    /// <summary>
    /// Max height of the curve group.
    /// </summary>
    public int MaxHeight
    {
      get { return _maxheight; }
    }

    public List<IList<int>> Curves
    {
      get { return _curves; }
    }

    /// <summary>
    /// The color of the curve.
    /// </summary>
    public Color Color
    {
      get { return _c; }
    }

    public int PenWidth
    {
      get { return _width; }
      set { _width = value; }
    }

    public string Description
    {
      get { return _s; }
      set { _s = value; }
    }

    #endregion

    #region public methods

    public void Clear()
    {
      _curves.Clear();
      _maxheight = 1;
    }

    public void Parse(IList<int> curve, int maxheight)
    {
      _curves.Add(curve);
      // MaxHeight only grows. For example, calls with 50 and then 30 leave it at 50, and it never
      // drops below the starting 1.
      if (maxheight > _maxheight)
        _maxheight = maxheight;
    }

    #endregion public methods

    #region binder

    /// <summary>
    /// Only lets the types of a curve group file through when reading.
    /// </summary>
    sealed class CurveGroupBinder : System.Runtime.Serialization.SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        // The lookup does not throw on an unknown type; a null result is turned into the
        // SerializationException below.
        Type type = Type.GetType(typeName + ", " + assemblyName, false);
        if (type == null || !IsAllowed(type))
          throw new System.Runtime.Serialization.SerializationException("Unexpected type in curve file: " + typeName);
        return type;
      }

      /// <summary>
      /// Arrays are checked by element type. Generics must be List, IList or IEnumerable with
      /// allowed arguments, so List&lt;IList&lt;int&gt;&gt; passes and any Dictionary fails. Every
      /// other type must be CurveGroup, Color, KnownColor, string or a primitive.
      /// </summary>
      static bool IsAllowed(Type type)
      {
        if (type.IsArray)
          return IsAllowed(type.GetElementType());
        if (type.IsGenericType)
        {
          Type definition = type.GetGenericTypeDefinition();
          if (definition != typeof(List<>) && definition != typeof(IList<>) && definition != typeof(IEnumerable<>))
            return false;
          foreach (Type argument in type.GetGenericArguments())
          {
            if (!IsAllowed(argument))
              return false;
          }
          return true;
        }
        return type == typeof(CurveGroup)
          || type == typeof(Color)
          || type == typeof(KnownColor)
          || type == typeof(string)
          || type.IsPrimitive;
      }
    }

    #endregion binder
  }

  #endregion CurveGroup class
}
