using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace GALMEZA.Library
{
  /// <summary>
  /// Summary description for MyXml.
  /// </summary>
  public class MyXml
  {
    #region Constructor
    private MyXml()
    {
    }
    #endregion



    #region Nodes

    /// <summary>
    /// Const value for node key value in following xml document
    ///<![CDATA[
    ///<tagName>
    ///  <Items>
    ///    <Item fileName="C:\Program Files\Microsoft Visual Studio .NET 2003\Common7\IDE\DEVENV.EXE'" />
    ///    <Item fileName="D:\Dat\Prg\c#\Controls\myControls.sln" />
    ///    <Item fileName="D:\Dat\Prg\c#\Foo\MenuIcons\MenuIcons.sln" />
    ///  </Items>
    ///</tagName>
    /// ]]>
    ///</summary>
    public const string NodeKeyItems = "Items";

    /// <summary>
    /// Reserved keyword: Minimal number (int32, float).
    /// </summary>
    private const string MinValue = "MinValue";

    /// <summary>
    /// Reserved keyword: Maximal number (int32, float).
    /// </summary>
    private const string MaxValue = "MaxValue";
    #endregion



    #region SetAttribute

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A Value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, string value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      newAttribute.Value = value;
      // Attributes.Append replaces an existing attribute with the same name, so calling this again
      // overwrites the value.
      nodeTarget.Attributes.Append(newAttribute);

    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A int (integer) value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, int value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      // The ends of the range are written as keywords, which GetAttribute turns back into the
      // exact limits.
      if (value == int.MinValue) {
        newAttribute.Value = MinValue;
      } else if (value == int.MaxValue) {
        newAttribute.Value = MaxValue;
      } else {
        newAttribute.Value = value.ToString(NumberFormatInfo.InvariantInfo);
      }
      nodeTarget.Attributes.Append(newAttribute);

    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A Boolean value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, bool value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      // bool.ToString gives "True" or "False", and bool.Parse reads that back.
      newAttribute.Value = value.ToString(NumberFormatInfo.InvariantInfo);
      nodeTarget.Attributes.Append(newAttribute);

    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A float value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, float value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      // Comparing the exact limit is used here; every other value goes out in invariant format.
      if (value == float.MinValue) {
        newAttribute.Value = MinValue;
      } else if (value == float.MaxValue) {
        newAttribute.Value = MaxValue;
      } else {
        // The default float ToString may round, so reading the value back can differ in its last
        // digits.
        newAttribute.Value = value.ToString(NumberFormatInfo.InvariantInfo);
      }
      nodeTarget.Attributes.Append(newAttribute);

    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A double value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, double value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      if (value == double.MinValue) {
        newAttribute.Value = MinValue;
      } else if (value == double.MaxValue) {
        newAttribute.Value = MaxValue;
      } else {
        newAttribute.Value = value.ToString(NumberFormatInfo.InvariantInfo);
      }
      nodeTarget.Attributes.Append(newAttribute);

    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A DateTime value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, DateTime value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      // The "s" format is sortable and has no time zone, so DateTime.Kind is lost on the way back.
      newAttribute.Value = value.ToString("s");
      nodeTarget.Attributes.Append(newAttribute);

    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A 1-dimensional array of double values</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, double[] value)
    {

      string[] StringOfValue = new string[value.Length];
      int i = 0;
      foreach (double d in value) {
        // The invariant culture keeps '.' as the decimal point, so ';' can be used as a separator
        // safely.
        StringOfValue[i++] = d.ToString(NumberFormatInfo.InvariantInfo);
      }
      SetAttribute(nodeTarget, name, string.Join(";", StringOfValue));
    }




    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A 1-dimensional array of string values</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, string[] value)
    {
      string[] StringOfValue = new string[value.Length];
      int i = 0;
      foreach (string s in value) {
        // A ';' inside an item is stored as '\0' so that it does not split the item; GetAttribute
        // reverses this.
        StringOfValue[i++] = s.Replace(';', '\0');
      }
      SetAttribute(nodeTarget, name, string.Join(";", StringOfValue));
    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A Enum value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, Enum value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      // Enum.ToString writes the member name, or comma-separated names for flags, which Enum.Parse
      // accepts.
      newAttribute.Value = value.ToString();
      nodeTarget.Attributes.Append(newAttribute);

    }

    /// <summary>
    /// Set attribute
    /// </summary>
    /// <param name="nodeTarget">Taget node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A Color value</param>
    public static void SetAttribute(XmlNode nodeTarget, string name, Color value)
    {
      XmlDocument xmlDocument = nodeTarget.OwnerDocument;
      XmlAttribute newAttribute = xmlDocument.CreateAttribute(name);
      // Stored as a signed 32-bit ARGB value. Example: opaque white is -1, and named colors lose
      // their name.
      newAttribute.Value = value.ToArgb().ToString(NumberFormatInfo.InvariantInfo);
      nodeTarget.Attributes.Append(newAttribute);

    }
    #endregion

    #region GetAttribute

    /// <summary>
    /// Return a string value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default string value which is used, when a attribute is don't find</param>
    /// <returns>Return string value of attribute</returns>
    public static string GetAttribute(XmlNode nodeSource, string name, string value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null)
        return attribute.Value;
      return value;
    }

    /// <summary>
    /// Return a integer value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default integer value which is used, when a attribute is don't find</param>
    /// <returns>Return int value of attribute</returns>
    public static int GetAttribute(XmlNode nodeSource, string name, int value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null) {
        // The keywords are checked before parsing, because int.Parse would throw on them.
        if (attribute.Value == MinValue) {
          return int.MinValue;
        } else if (attribute.Value == MaxValue) {
          return int.MaxValue;
        } else {
          // Text that is not a number throws FormatException instead of returning the default.
          return int.Parse(attribute.Value, NumberFormatInfo.InvariantInfo);
        }
      }
      return value;
    }

    /// <summary>
    /// Return a boolean value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default boolean value which is used, when a attribute is don't find</param>
    /// <returns>Return bool value of attribute</returns>
    public static bool GetAttribute(XmlNode nodeSource, string name, bool value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      // Any value other than "True" or "False" (in any case) throws FormatException.
      if (attribute != null)
        return bool.Parse(attribute.Value);
      return value;
    }

    /// <summary>
    /// Return a float value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default float value which is used, when a attribute is don't find</param>
    /// <returns>Return float value of attribute</returns>
    public static float GetAttribute(XmlNode nodeSource, string name, float value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null) {
        if (attribute.Value == MinValue) {
          return float.MinValue;
        } else if (attribute.Value == MaxValue) {
          return float.MaxValue;
        } else {
          return float.Parse(attribute.Value, NumberFormatInfo.InvariantInfo);
        }
      }
      return value;
    }

    /// <summary>
    /// Return a double value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default double value which is used, when a attribute is don't find</param>
    /// <returns>Return double value of attribute</returns>
    public static double GetAttribute(XmlNode nodeSource, string name, double value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null) {
        if (attribute.Value == MinValue) {
          return double.MinValue;
        } else if (attribute.Value == MaxValue) {
          return double.MaxValue;
        } else {
          return double.Parse(attribute.Value, NumberFormatInfo.InvariantInfo);
        }
      }
      return value;
    }

    /// <summary>
    /// Return a DateTime value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default DateTime value which is used, when a attribute is don't find</param>
    /// <returns>Return DateTime value of attribute</returns>
    public static DateTime GetAttribute(XmlNode nodeSource, string name, DateTime value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null)
        return DateTime.Parse(attribute.Value);
      return value;
    }

    /// <summary>
    /// Return a 1-dimensional array of double values of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A 1-dimensional array of double values which is used, when a attribute is don't find</param>
    /// <returns>Return 1-dimensional array of double values of attribute</returns>
    public static double[] GetAttribute(XmlNode nodeSource, string name, double[] value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null) {

        string[] StringOfValue = attribute.Value.Split(new char[] { ';' });
        int count = 0;
        foreach (string s in StringOfValue) {
          // Empty entries are skipped, so "1;;2" and "" give {1,2} and an empty array.
          if (s.Length > 0) {
            count++;
          }
        }
        // Counting first gives the exact length of the array in the second pass.
        double[] OutValue = new double[count];
        int i = 0;
        foreach (string s in StringOfValue) {
          if (s.Length > 0) {
            OutValue[i++] = double.Parse(s, NumberFormatInfo.InvariantInfo);
          }
        }
        return OutValue;
      }
      return value;
    }

    /// <summary>
    /// Return a 1-dimensional array of string values of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A 1-dimensional array of string values which is used, when a attribute is don't find</param>
    /// <returns>Return 1-dimensional array of string value of attribute</returns>
    public static string[] GetAttribute(XmlNode nodeSource, string name, string[] value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null) {
        // An empty attribute gives an empty array and not an array with one empty item, which
        // string.Split would return.
        if (attribute.Value.Length == 0) {
          return new string[] { };
        }
        string[] OutValue = attribute.Value.Split(';');
        for (int i = 0; i < OutValue.Length; i++) {
          // Turns '\0' back into ';', undoing the escape done on write. Example: "a\0b;c" gives
          // {"a;b","c"}.
          OutValue[i] = OutValue[i].Replace('\0', ';');
        }
        return OutValue;
      }
      return value;
    }

    /// <summary>
    /// Return a Enum value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default Enum value which is used, when a attribute is don't find</param>
    /// <returns>Return Enum value of attribute</returns>
    public static Enum GetAttribute(XmlNode nodeSource, string name, Enum value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null) {
        // The default's runtime type decides the enum type, so value must not be null even when
        // the attribute exists.
        return (Enum)Enum.Parse(value.GetType(), attribute.Value);
      }
      return value;
    }

    /// <summary>
    /// Return a Color value of attribute from node in Document XML
    /// </summary>
    /// <param name="nodeSource">Source node in Document XML</param>
    /// <param name="name">A attribute name</param>
    /// <param name="value">A default Color value which is used, when a attribute is don't find</param>
    /// <returns>Return Color value of attribute</returns>
    public static Color GetAttribute(XmlNode nodeSource, string name, Color value)
    {
      XmlAttribute attribute = nodeSource.Attributes[name];
      if (attribute != null) {
        return Color.FromArgb(int.Parse(attribute.Value, NumberFormatInfo.InvariantInfo));
      }
      return value;
    }
    #endregion
  }
}
