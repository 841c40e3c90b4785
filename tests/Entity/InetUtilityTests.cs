/*
 * Exercises the internet helpers: the connection check, the page-accessibility probe against a
 * local loopback server, and the conversion of HTML to plain text with entities decoded.
 */
using System;
using System.Net;
using Xunit;
using Zalvozo.Entity;

namespace Zalvozo.Tests.Entity
{
    public class InetUtilityTests
    {
        [Fact]
        public void IsConnectedAsksTheConnectionState()
        {
            // The result depends on the machine's network, so only the return type is checked.
            Assert.IsType<bool>(InetUtility.IsConnected());
        }

        [Fact]
        public void IsAccessibleRequestsThePage()
        {
            using (LoopbackServer server = new LoopbackServer())
            {
                HttpStatusCode code;
                string page = server.Add("page.html", "text/html", "<p>here</p>");

                Assert.True(InetUtility.IsAccessible(new Uri(page), out code));
                // A reachable page reports status 0, not OK, so callers must look at the bool and
                // not the code.
                Assert.Equal((HttpStatusCode)0, code);
                Assert.False(InetUtility.IsAccessible(new Uri(server.BaseUrl + "missing.html"), out code));
                Assert.Equal(HttpStatusCode.NotFound, code);
                // A non-HTTP URI counts as accessible.
                Assert.True(InetUtility.IsAccessible(new Uri("about:blank"), out code));
            }
        }

        [Fact]
        public void StripHtmlKeepsTheTextWithCellsAndBreaks()
        {
            string html = "<html><head><title>Title</title></head><body><script type='x'>run();</script><style>p { }</style>" +
                "<table><tr><td>a</td><td>b</td></tr></table><p>one<br>two &amp; &copy; &lt;3</p></body></html>";

            // Title, script and style content are dropped. A table cell becomes a tab before its
            // text, and rows, paragraphs and br tags become carriage returns. &amp; gives "&" and
            // &copy; gives "(c)".
            Assert.Equal("\r\r\ta\tb\r\rone\rtwo & (c) <3", InetUtility.StripHTML(html));
            // Every script and style block is removed, not only the first one.
            Assert.Equal("one two three", InetUtility.StripHTML("<script>a();</script>one <style>p { }</style>two<script>b();</script> three"));
        }

        [Fact]
        public void AngleBracketsAreReplacedOnlyWhenFull()
        {
            // With full set to true, angle brackets are decoded as well. The double-escaped
            // "&amp;amp;" ends up as a single "&", and &trade; becomes "(tm)".
            Assert.Equal("<b> & (tm)", InetUtility.ReplaceSpecialCharacters("&lt;b&gt; &amp;amp; &trade;", true));
            Assert.DoesNotContain("<", InetUtility.ReplaceSpecialCharacters("&lt;b&gt;", false));
        }
    }
}
