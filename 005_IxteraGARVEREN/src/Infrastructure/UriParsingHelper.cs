/*
 * Turns a possibly relative Uri into its path or into an ordered list of decoded query pairs, and
 * writes such a list back as an escaped query string. Relative links are first rebased on a
 * placeholder localhost address so the absolute-only Uri members can be read; UriQuery then splits
 * the text on '&' and on the first '=' of each segment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Ixtera.GARVEREN.Infrastructure
{
  public static class UriParsingHelper
  {
    public static string GetAbsolutePath(Uri uri)
    {
      return EnsureAbsolute(uri).AbsolutePath;
    }

    public static string GetQuery(Uri uri)
    {
      return EnsureAbsolute(uri).Query;
    }

    public static UriQuery ParseQuery(Uri uri)
    {
      var queryString = GetQuery(uri);

      return new UriQuery(queryString);
    }

    private static Uri EnsureAbsolute(Uri uri)
    {
      if(uri.IsAbsoluteUri)
      {
        return uri;
      }

      if(uri != null && !uri.OriginalString.StartsWith("/", StringComparison.Ordinal))
      {
        return new Uri(@"http://localhost/" + uri, UriKind.Absolute);
      }

      return new Uri(@"http://localhost" + uri, UriKind.Absolute);
    }
  }

  public class UriQuery : IEnumerable<KeyValuePair<string, string>>
  {
    private readonly List<KeyValuePair<string, string>> entries;

    public UriQuery()
    {
      entries = new List<KeyValuePair<string, string>>();
    }

    public UriQuery(string query)
      : this()
    {
      if(query != null)
      {
        var length = query.Length;
        // A leading '?' is skipped, so "?a=1" and "a=1" parse alike.
        var i = (length > 0 && query[0] == '?') ? 1 : 0;
        while(i < length)
        {
          var startIndex = i;
          var separatorIndex = -1;
          while(i < length)
          {
            var ch = query[i];
            if (ch == '=')
            {
              // Only the first '=' splits key from value: "a=b=c" yields key a and value b=c.
              if(separatorIndex < 0)
              {
                separatorIndex = i;
              }
            }
            else if(ch == '&')
            {
              break;
            }

            i += 1;
          }

          string key = null;
          string value;
          if(separatorIndex >= 0)
          {
            key = query.Substring(startIndex, separatorIndex - startIndex);
            value = query.Substring(separatorIndex + 1, (i - separatorIndex) - 1);
          }
          else
          {
            // A segment without '=' becomes a pair with a null key; for example, "flag" gives
            // (null, flag).
            value = query.Substring(startIndex, i - startIndex);
          }

          Add((key != null) ? Uri.UnescapeDataString(key) : null, Uri.UnescapeDataString(value));
          // Trace for "a=1&": the inner loop stops at the final '&' with i = 3 = length - 1, so an
          // extra (null, empty) pair records the empty trailing segment before i moves past the
          // end.
          if(i == (length - 1) && (query[i] == '&'))
          {
            Add(null, string.Empty);
          }

          i += 1;
        }
      }
    }

    public void Add(string key, string value)
    {
      entries.Add(new KeyValuePair<string, string>(key, value));
    }

    public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
    {
      return entries.GetEnumerator();
    }

    public override string ToString()
    {
      var builder = new StringBuilder();
      if(entries.Count > 0)
      {
        builder.Append('?');
        var flag = true;
        foreach(var pair in entries)
        {
          if(!flag)
          {
            builder.Append('&');
          }
          else
          {
            flag = false;
          }

          if(pair.Key != null)
          {
            builder.Append(Uri.EscapeDataString(pair.Key));
            builder.Append('=');
          }
          builder.Append(Uri.EscapeDataString(pair.Value));
        }
      }

      return builder.ToString();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public string this[string key]
    {
      get
      {
        // Lookup is a linear, ordinal, case-sensitive scan that returns the first match, so
        // duplicate keys yield their earliest value and a missing key yields null.
        foreach (var entry in entries)
        {
          if(string.Compare(entry.Key, key, StringComparison.Ordinal) == 0)
          {
            return entry.Value;
          }
        }

        return null;
      }
    }
  }
}
