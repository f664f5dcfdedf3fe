/*
 * Maps a culture name to a report language and loads a resource set as a string dictionary. The
 * two methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using Spark.Extensions;

namespace JalveLio
{
  internal class PrintUtility
  {
    public enum enum_languageID
    {
      English = 1,
      Swedish = 2,
      Germany = 3
    }

    /// <summary>
    /// Only the exact names "en-GB", "sv-SE" and "de-DE" are matched, and case matters. Any other
    /// value, including null, falls to English; for example "fr-FR" returns English (1).
    /// </summary>
    public enum_languageID MultiLanguageData(string ci)
    {
      enum_languageID return_LanguageID = enum_languageID.English;
      try
      {
        switch (ci)
        {
          case "en-GB":
            return_LanguageID = enum_languageID.English;
            break;

          case "sv-SE":
            return_LanguageID = enum_languageID.Swedish;
            break;

          case "de-DE":
            return_LanguageID = enum_languageID.Germany;
            break;
          default:
            return_LanguageID = enum_languageID.English;
            break;
        }
      }
      catch (Exception ex)
      {
        Logger.Log("PrintUtility", "MultiLanguageData- On Exe: " + ex.Message);
      }
      return return_LanguageID;
    }

    public Dictionary < string, string > GetResourceDictionary(string baseName,
      System.Reflection.Assembly assembly)
    {
      Dictionary < string, string > dictionary = null;
      try
      {
        var resourceManager = new ResourceManager(baseName, assembly);
        // GetResourceSet is asked for the current UI-independent culture, may load it if not yet
        // loaded, and falls back to parent cultures. Every entry's key and value are turned into
        // strings. A failure is logged and rethrown, so callers never receive the initial null.
        dictionary = resourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true)
          .Cast < System.Collections.DictionaryEntry > ( )
          .ToDictionary(r => r.Key.ToString ( ), r => r.Value.ToString ( ));
      }
      catch (Exception ex)
      {
        Logger.Log("PrintUtility", " GetResourceDictionary =  " + ex.Message);
        throw;
      }

      return dictionary;
    }
  }
}
