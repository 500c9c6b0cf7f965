/*
 * Builds request URLs: CreateAbsoluteUrl joins a base address and a relative path, and
 * AppendUrlParameters turns an object's public properties into a query string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Fendemex.Mobile.Squad.Server
{
  public static class UrlHelper
  {
    /// <summary>
    /// Both arguments must be non-empty; empty strings also raise ArgumentNullException. Base
    /// "root/gateway" plus "Log/Ping" gives "root/gateway/Log/Ping"; a slash is added only when the
    /// base lacks one.
    /// </summary>
    public static string CreateAbsoluteUrl(string relativePath, string baseAddress = null)
    {
      if (string.IsNullOrEmpty(relativePath))
      {
        throw new ArgumentNullException(nameof(relativePath));
      }

      if (string.IsNullOrEmpty(baseAddress))
      {
        throw new ArgumentNullException(nameof(baseAddress));
      }

      baseAddress = baseAddress.EndsWith("/") ? baseAddress : baseAddress + "/";
      return baseAddress + relativePath;
    }

    public static string AppendUrlParameters(string url, object data)
    {
      if (string.IsNullOrEmpty(url))
      {
        throw new ArgumentNullException(nameof(url));
      }

      if (data == null)
      {
        throw new ArgumentNullException(nameof(data));
      }

      // Uses properties with a public getter, in the order reflection yields them. Null values are
      // skipped, each collection element adds its own key=value pair, and only values are escaped,
      // not keys.
      var properties = data.GetType().GetRuntimeProperties().Where(x => x.GetMethod.IsPublic);
      var result = new List<string>();

      foreach (var property in properties)
      {
        string key = property.Name;
        object value = property.GetValue(data);
        var collectionValue = value as ICollection;
        if (collectionValue != null)
        {
          foreach (object element in collectionValue)
          {
            result.Add(key + "=" + Uri.EscapeDataString(element.ToString()));
          }
        }
        else if (value != null)
        {
          result.Add(key + "=" + Uri.EscapeDataString(value.ToString()));
        }
      }

      // When no property has a value, the URL still gets a trailing "?", so "u" becomes "u?".
      return string.Join("?", url, string.Join("&", result));
    }
  }
}
