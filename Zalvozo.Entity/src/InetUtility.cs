/*
 * Reports network connectivity through the wininet InternetGetConnectedState call, checks whether
 * a URI answers an HTTP request, and turns HTML into plain text. StripHTML first flattens
 * whitespace and can drop head, script and style blocks and map layout tags to tabs and carriage
 * returns. It then removes all remaining tags, calls ReplaceSpecialCharacters for entities, and
 * collapses runs of breaks. The class holds no state apart from the logger and the offline flag.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using System.Text.RegularExpressions;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Internet related utility functions.
	/// </summary>
	public static class InetUtility
	{
		/// <summary>
		/// Bit tested in the flags from InternetGetConnectedState; when it is set, IsConnected
		/// returns false even if the call itself returned true.
		/// </summary>
		private const long INTERNET_CONNECTION_OFFLINE = 0x20;

		/// <summary>
		/// Used only by IsAccessible, to log the start and the successful exit of each probe.
		/// </summary>
		private static readonly Zalvozo.Util.Logging.ILog log = Zalvozo.Util.Logging.LogManagerFactory.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		[DllImport("wininet.dll")]
		private static extern bool InternetGetConnectedState(out int flags, int reserved);
		/// <summary>
		/// Determines whether the computer is connected to the Internet or through a LAN.
		/// </summary>
		/// <returns></returns>
		public static bool IsConnected()
		{
			int flags;
			bool bConnected = InternetGetConnectedState(out flags, 0);

			if ((flags & InetUtility.INTERNET_CONNECTION_OFFLINE) != 0)
				return false;
			return bConnected;
		}

		public static bool IsAccessible(Uri uri, out HttpStatusCode ErrCode)
		{
			// Zero means no HTTP status was obtained; the out value is assigned first so every
			// return path, including about:blank, leaves it set.
			ErrCode = (HttpStatusCode)0;
			if (uri.AbsoluteUri == "about:blank")
			{
				return true;
			}
			log.Info("IsAccessible: Start: " + uri.ToString());
			WebResponse response = null;
			try
			{
				// A URI with a non-HTTP scheme, such as file:, makes this cast throw
				// InvalidCastException, which the general catch turns into false with ErrCode
				// still zero.
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
				request.Proxy = Zalvozo.Util.Inet.ProxyHolder.WebProxy;
				// Any response received without an exception counts as accessible; the body is
				// never read. HTTP error statuses arrive as a WebException instead.
				response = request.GetResponse();
				response.Close();
				ErrCode = (HttpStatusCode)0;
				log.Info("IsAccessible: exit: " + uri.ToString());
				return true;
			}
			catch (WebException ex)
			{
				try
				{
					if (response != null)
					{
						response.Close();
					}
					// ex.Response is null when no server reply exists (DNS failure, timeout);
					// reading StatusCode then throws, and the inner catch returns false with
					// ErrCode left at zero.
					HttpWebResponse oResponse = (HttpWebResponse)ex.Response;
					ErrCode = oResponse.StatusCode;
					oResponse.Close();
					return false;
				}
				catch
				{
					return false;
				}
			}
			catch (Exception e)
			{
				if (response != null)
				{
					response.Close();
				}
				return false;
			}
		}

		/// <summary>
		/// Strip tags.
		/// </summary>
		/// <param name="source">Source string</param>
		/// <returns>String striped from tags</returns>
		public static string StripHTML(string source)
		{
			// Full mode also removes head, script and style content and maps layout tags to tabs
			// and breaks.
			return StripHTML(source, true);
		}

		/// <summary>
		/// Replace special HTML charactes.
		/// </summary>
		/// <param name="source">Source string</param>
		/// <param name="full">Include '<' and '>'</param>
		/// <returns>String striped from special characters</returns>
		public static string ReplaceSpecialCharacters(string source, bool full)
		{
			string result = Regex.Replace(source, "&nbsp;", " ", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&bull;", " * ", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&lsaquo;", "<", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&rsaquo;", ">", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&trade;", "(tm)", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&frasl;", "/", RegexOptions.IgnoreCase);
			// When full is false, "&lt;" and "&gt;" are not converted here and are deleted by the
			// catch-all entity pattern below, so "a &lt; b" becomes "a  b".
			if (full)
			{
				result = Regex.Replace(result, "&lt;", "<", RegexOptions.IgnoreCase);
				result = Regex.Replace(result, "&gt;", ">", RegexOptions.IgnoreCase);
			}
			result = Regex.Replace(result, "&copy;", "(c)", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&reg;", "(r)", RegexOptions.IgnoreCase);
			// Run twice so a double-escaped "&amp;amp;" comes out as "&".
			result = Regex.Replace(result, "&amp;", "&", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&amp;", "&", RegexOptions.IgnoreCase);
			// Runs after the named replacements, removing any remaining entity of 2 to 6 letters or
			// digits, including numeric ones such as "&#169;".
			result = Regex.Replace(result, "&([#\\w]{2,6});", string.Empty, RegexOptions.IgnoreCase);  // For all other
			return result;
		}

		/// <summary>
		/// Strip tags.
		/// </summary>
		/// <param name="source">Source string</param>
		/// <param name="full">Include scripting and title</param>
		/// <returns>String striped from tags</returns>
		public static string StripHTML(string source, bool full)
		{
			try
			{
				// Source line breaks become spaces and tabs are dropped, so every later \r or \t
				// comes only from the tag mappings below.
				string result = source.Replace("\r", " ");
				result = result.Replace("\n", " ");
				result = result.Replace("\t", string.Empty);

				if (full)
				{
					// Spaces are collapsed first so the tag patterns below only have to allow
					// single spaces.
					result = Regex.Replace(result, @"( )+", " ");
					result = Regex.Replace(result, @"<( )*head([^>])*>", "<head>", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"(<( )*(/)( )*head( )*>)", "</head>", RegexOptions.IgnoreCase);
					// The greedy pattern removes everything from the first <head> to the last
					// </head>; since newlines are gone, . spans the whole text.
					result = Regex.Replace(result, @"(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);

					result = Regex.Replace(result, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"(<( )*(/)( )*script( )*>)", "</script>", RegexOptions.IgnoreCase);
					// The lazy pattern removes each script block separately, keeping text between
					// blocks.
					result = Regex.Replace(result, @"(<script>).*?(</script>)", string.Empty, RegexOptions.IgnoreCase);

					result = Regex.Replace(result, @"<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"(<( )*(/)( )*style( )*>)", "</style>", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"(<style>).*?(</style>)", string.Empty, RegexOptions.IgnoreCase);

					result = Regex.Replace(result, @"<( )*td([^>])*>", "\t", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"<( )*br( )*>", "\r", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"<( )*li( )*>", "\r", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"<( )*div([^>])*>", "\r\r", RegexOptions.IgnoreCase);
					result = Regex.Replace(result, @"<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);
					// Matches any tag whose name begins with p, each replaced by a paragraph
					// break.
					result = Regex.Replace(result, @"<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);
				}

				// Remove all others tags
				result = Regex.Replace(result, @"<[^>]*>", string.Empty, RegexOptions.IgnoreCase);

				// Replace special HTML symbols
				result = ReplaceSpecialCharacters(result, full);

				// Delete recurring spaces
				result = result.Replace("\n", "\r");
				// Whitespace-only gaps between breaks and tabs are closed up, e.g. "\r  \r"
				// becomes "\r\r".
				result = Regex.Replace(result, @"(\r)( )+(\r)", "\r\r", RegexOptions.IgnoreCase);
				result = Regex.Replace(result, @"(\t)( )+(\t)", "\t\t", RegexOptions.IgnoreCase);
				result = Regex.Replace(result, @"(\t)( )+(\r)", "\t\r", RegexOptions.IgnoreCase);
				result = Regex.Replace(result, @"(\r)( )+(\t)", "\r\t", RegexOptions.IgnoreCase);
				result = Regex.Replace(result, @"(\r)(\t)+(\r)", "\r\r", RegexOptions.IgnoreCase);
				result = Regex.Replace(result, @"(\r)(\t)+", "\r\t", RegexOptions.IgnoreCase);

				// Each pass replaces non-overlapping runs left to right, then grows both patterns
				// by one character; four \r become three on the first pass and no longer match
				// later patterns.
				string replaceTabs = "\r\r\r";
				string replaceSpaces = "\t\t\t\t\t";

				// Replace at least 20 repetition
				for (int i = 0; i < 20; i++)
				{
					result = result.Replace(replaceTabs, "\r\r");
					result = result.Replace(replaceSpaces, "\t\t\t\t");
					replaceTabs += "\r";
					replaceSpaces += "\t";
				}

				return result;
			}
			catch
			{
				// Any exception, such as a null source failing at Replace, returns the input
				// unchanged.
				return source;
			}
		}
	}
}
