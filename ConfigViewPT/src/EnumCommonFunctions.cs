/*
 * Converts enum members to display text and back through their DescriptionAttribute, with
 * overloads that take the text from a ResourceManager keyed by member name. In the resource
 * overloads the attribute only marks a member as translatable, and its text is not used.
 * GetEnumValues pairs each numeric value with its text in the order Enum.GetValues returns them,
 * for filling lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Resources;

namespace ConfigViewPT
{
  public static class EnumCommonFunctions
  {
    public static string GetEnumDescription(Enum value)
    {
      // The value must be a single defined member, because its ToString result names the field
      // that is looked up.
      object[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

      if (attributes != null && attributes.Length > 0)
        return ((DescriptionAttribute)attributes[0]).Description;
      else
        return value.ToString();
    }

    public static string GetEnumDescription(Enum value, ResourceManager resources)
    {
      object[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

      // The resource key is the member name, so a member marked [Description("Low water")] named
      // Low is looked up as "Low".
      if (attributes != null && attributes.Length > 0)
        return resources.GetString(value.ToString());
      else
        return value.ToString();
    }

    /// <summary>
    /// Get the enum value from the description of the enum, return default(T) if not found
    /// </summary>
    /// <typeparam name="T">Enum type we want to convert to</typeparam>
    /// <param name="description">The description of the enum</param>
    public static T GetEnumValueFromDescription<T>(string description)
    {
      var type = typeof(T);
      if (!type.IsEnum) throw new ArgumentException();
      // Pairs each field with each of its Description attributes, so SingleOrDefault throws when
      // two members share the same description.
      var field = type.GetFields()
            .SelectMany(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false), (f, a) => new { Field = f, Att = a })
            .Where(a => ((DescriptionAttribute)a.Att).Description == description).SingleOrDefault();
      // An unmatched description yields default(T), the member whose value is zero if one exists.
      return field == null ? default(T) : (T)field.Field.GetRawConstantValue();
    }

    /// <summary>
    /// Gets the string and int value of an enum, without resources
    /// </summary>
    /// <param name="t">The Enum Type</param>
    public static List<KeyValuePair<int, string>> GetEnumValues(Type t)
    {
      if (!t.IsEnum)
        throw new ArgumentException("Only Enum types can be set");

      List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
      // Each value is unboxed to int, so the enum must be int-backed.
      foreach (int enumValue in Enum.GetValues(t))
      {
        string name = Enum.GetName(t, enumValue);
        string displayValue = name;

        DescriptionAttribute[] attributes = (DescriptionAttribute[])t.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
        if (attributes.Length > 0)
        {
          string s = attributes[0].Description;

          // An empty description falls back to the member name.
          if (!String.IsNullOrEmpty(s))
          {
            displayValue = s;
          }
        }

        list.Add(new KeyValuePair<int, string>(enumValue, displayValue));
      }
      return list;
    }

    public static List<KeyValuePair<int, string>> GetEnumValues(Type t, ResourceManager resources)
    {
      if (!t.IsEnum)
        throw new ArgumentException("Only Enum types can be set");

      List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
      foreach (int enumValue in Enum.GetValues(t))
      {
        string name = Enum.GetName(t, enumValue);
        string displayValue = name;

        if (t.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false).Length > 0)
        {
          string s = resources.GetString(name);

          // A missing or empty resource string falls back to the member name.
          if (!String.IsNullOrEmpty(s))
          {
            displayValue = s;
          }
        }

        list.Add(new KeyValuePair<int, string>(enumValue, displayValue));

      }
      return list;
    }
  }
}
