/*
 * Represents a saved web search as an Item whose Url is computed rather than stored. The getter
 * assembles a link from Searcher, Method, Query, Location and SiteName, and the setter, through
 * TryParce, parses a link back into those fields. Both directions use the SearchLink table: rows
 * are indexed by Engines values, and columns from auxilaryLink onward by SearchMethod values.
 * IsSupported treats a missing or null cell as an unsupported pair, and the Searcher and Method
 * setters keep the pair valid, so the engine must be set before the method.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zalvozo.Entity.Objects
{
    public class Search : Item, IClickable
    {
        // this array have to be depends on Search.Engines order (alter it only with changing of Engines also)
        public enum Engines : int
        {
            Google   = 0,
            Yahoo    = 1,
            MSN      = 2,
            Ask      = 3,
        }

        // this array have to be depends on Search.SearchMethods order (alter it only with changing of SearchMethods also)
        public enum SearchMethod : int
        {
            Web = 0,
            News = 1,
            Images = 2,
            Video = 3,
            Directory = 4,
            Froogle = 5,
            Local = 6,
            Site = 7
        }

        /// <summary>
        /// Offset from a SearchMethod value to its column in a SearchLink row. Columns 0 to 2 hold
        /// the host, the query key and the location key, so Web (0) sits in column 3 and Site (7)
        /// in column 10.
        /// </summary>
        private const int auxilaryLink = 3;
        /// <summary>
        /// Set to DateTime.Now each time TryParce succeeds.
        /// </summary>
        private DateTime _lastExecution;  // used for historio
        private Engines __engine;
        private SearchMethod __searchIn;
        private string __query;           
        private string __location;
        private string _site;
        /// <summary>
        /// Rows follow the Engines values, plus one extra last row of host prefixes for
        /// Engines.Yahoo, which is reached only through SearchLink.Length - 1. A null cell, or a
        /// row too short to reach a column, marks a method the engine does not offer; the third and
        /// fourth rows have 10 cells and so stop before the Site column.
        /// </summary>
        private static string [][]SearchLink = new string[][]   // [auxilaryLink] !!!!
        {
            new string[]    // Google
            {"google.com/",     "q=",   "near=",         // acess to extended will be read from [auxilariLink] position
             "custom?",         "news?",    "images?",   null,
              null,             "froogle?",  "local?",   "search?"},

            new string[]    // Yahoo
            {"search.yahoo.com/", "p=", "near=",         // acess to extended will be read from [auxilariLink] position
             "search?",         "search/news?",     "search/images?",   "video/search?",
              "search/dir?",    null,       null,       null},

            new string[]    //Msn
            {"search.msn.com/", "q=", "near=",          // acess to extended will be read from [auxilariLink] position
             "results.aspx?",   "news/results.aspx?", "images/results.aspx?", "video/results.aspx?",
              null,             null,       null},

            new string[]    //Ask
            {"ask.com/", "q=", "near=",                // acess to extended will be read from [auxilariLink] position
             "web?",        "news?",        "pictures?",        "video?",
              null,         null,           null},

            new string[]                                // services with yahoo framework mast be placed last
            {"<yahoo services>", null,  null, 
                                                        // No direct Web // acess to extended will be read from [auxilariLink] position
                null,           "news.",        "images.",			"video.",
                null,           null,           null,               null
            }
        };


        public string SiteName
        {
            get { return _site; }
            set { _site = value; }
        }

        public Engines Searcher 
        {
            get { return this.__engine; }

            // Switching the engine never throws: if the new engine does not offer the current
            // method, Method falls back to Web, which every engine row offers.
            set 
            {
                this.__engine = value;

                if (!IsSupported(this.__engine, this.__searchIn))
                    this.__searchIn = SearchMethod.Web;
            }
        }
        
        public SearchMethod Method
        {
            get { return this.__searchIn; }

            set 
            {
                // Unlike Searcher, an unsupported method is rejected with ArgumentException, so
                // set Searcher before Method when changing both.
                if (!IsSupported(this.__engine, value))
                    throw new ArgumentException("This searcher doesnot support this method");

                this.__searchIn = value;
            }
        }

        public string Location
        {
            get 
            {
                return this.__location;
            }

            set 
            {
                this.__location = value;
            }
        }

        public string Query
        {
            get
            {
                return this.__query;
            }

            set
            {
                this.__query = value;
            }
        }

        /// <summary>
        /// Gets or sets the last execution.
        /// </summary>
        /// <value>The last execution.</value>
        public DateTime LastExecution
        {
            get
            {
                return this._lastExecution;
            }

            set
            {
                this._lastExecution = value;
            }

        }

        public override ItemType Type
        {
            get { return ItemType.Search; }
        }

        /// <summary>
        /// Search url related to results of this  query on google search engine for classic-known queries
        /// </summary>
        [ZalvozoEditable]
        [ZalvozoRequired]
        [ZalvozoAnywhere]
        [XmlIgnore]
        public override string Url
        {
            // The link is rebuilt on every read from the current fields; a Query of "a b" with
            // News appears as "q=a+b" after the news path.
            get 
            {
                return PerformSearch(this.Searcher, this.Method, this.Query, this.Location, this.SiteName);
            }
            // The setter ignores TryParce's result, so an unrecognised link leaves the search
            // unchanged. XmlIgnore keeps this computed value out of XML serialization.
            set 
            {
                TryParce(value);
            }
        }

        /// <summary>
        /// Google with Video maps to column 6, which is null, so the result is false. MSN with Site
        /// maps to column 10, past the end of its 10-cell row, so that is false too.
        /// </summary>
        public static bool IsSupported(Engines engine, SearchMethod type)
        {
            int searcherC = (int)engine,
                methodC = ((int)type) + auxilaryLink;

            if (methodC >= SearchLink[searcherC].Length || SearchLink[searcherC][methodC] == null)
                return false;

            return true;
        }

        /// <summary>
        /// Parses a search link back into fields: the engine from the host, the method from the
        /// path before '?', the query from the engine's query key and, for Local, the location from
        /// "near=". Fields change only after every check passes. Any failure, including an
        /// exception from a malformed URI, returns false and leaves the object as it was.
        /// </summary>
        public bool TryParce(string Url)
        {
            try
            {
                Uri uri = new Uri(Url);
                Engines engine;

                // Hosts are matched by substring in this order, so a host containing "google" wins
                // even if it also contains another engine's name.
                if (uri.Host.Contains("google"))
                    engine = Engines.Google;
                else if(uri.Host.Contains("yahoo"))
                    engine = Engines.Yahoo;
                else if(uri.Host.Contains("msn"))
                    engine = Engines.MSN;
                else if(uri.Host.Contains("ask"))
                    engine = Engines.Ask;
                else
                    return false;

                int NumEngine = (int)engine;

                int start, end;
                string pathAndQuery = uri.PathAndQuery;
                string near = null;

                end = pathAndQuery.IndexOf('?');

                if (end == -1)
                    return false;

                // Keeps the path up to and including '?', so "/news?q=a+b&x=1" becomes "/news?"
                // and then "news?", the form the table stores.
                pathAndQuery = pathAndQuery.Substring(0, end + 1);

                if (string.IsNullOrEmpty(pathAndQuery))
                    return false;

                if (pathAndQuery[0] == '/')
                    pathAndQuery = pathAndQuery.Substring(1);

                // Index 0 would be the host column and -1 means no match; both fall into the check
                // below. A match such as "news?" in column 4 gives method 4 - auxilaryLink, which
                // is News.
                int searchSelected = Array.IndexOf(SearchLink[NumEngine], pathAndQuery);

                SearchMethod type;

                if (searchSelected <= 0)
                {
                    // For Engines.Yahoo, a web path carrying ";_ylt=" before '?' cannot match the
                    // table, so it is accepted as Web here.
                    if (engine == Engines.Yahoo)
                    {
                        // maybe web for yahoo
                        if (pathAndQuery.StartsWith("search;_ylt="))
                            type = SearchMethod.Web;
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    type = (SearchMethod)(searchSelected - auxilaryLink);

                if(type == SearchMethod.Web)
                {
                    // Web becomes Site when the URL holds the current SiteName as a "+site:" or
                    // "&as_sitesearch=" fragment. SiteName is never read from the link, so it must
                    // be set first; with a null or empty SiteName, any such fragment matches.
                    string site_1 = "+site:" + SiteName,
                            site_2 = "&as_sitesearch=" + SiteName;

                    if (Url.Contains(site_1) || Url.Contains(site_2))
                    {
                        type = SearchMethod.Site;
                    }

                }

                string redirectLink = uri.PathAndQuery;

                if (type == SearchMethod.Local)
                {
                    // try locate near

                    string auxLink = "near=";

                    end = redirectLink.IndexOf(auxLink);

                    if (end != -1)
                    {
                        // From here NumEngine is reused as a plain index. The "near=" value runs
                        // to the next '&' or the end, so "/local?q=pizza&near=paris" gives
                        // "paris".
                        NumEngine = redirectLink.IndexOf('&', end);

                        if (NumEngine == -1)
                            NumEngine = redirectLink.Length;

                        end += auxLink.Length;
                        NumEngine -= end;

                        near = redirectLink.Substring(end, NumEngine);

                        near = NormalizedUri(near);
                    }
                }


                // Column 1 holds each engine's query key; a link without it fails.
                string link = SearchLink[(int)engine][1];       // the only we will search (q=)

                end = redirectLink.IndexOf(link);

                if (end == -1)
                    return false;

                NumEngine = redirectLink.IndexOf('&', end);

                if (NumEngine == -1)
                    NumEngine = redirectLink.Length;

                // Turns the '&' position into a length: for "/news?q=a+b&x=1", "q=" at 6 and '&'
                // at 11 give a length of 11 - 8 = 3 from start 8, so the query text is "a+b".
                NumEngine -= end + link.Length;
                end += link.Length;

                redirectLink = redirectLink.Substring(end, NumEngine);

                // A pair the engine does not support leaves the search unchanged.
                if (!IsSupported(engine, type))
                    return false;

                // Searcher is assigned before Method, so Method is checked against the new engine.
                // The pair has already been validated, so neither setter falls back or throws.
                this.Searcher = engine;
                this.Method = type;
                // "a+b" is normalised to "a b".
                this.Query = NormalizedUri(redirectLink).Trim();
                this.Location = near;

                // The query becomes the name only when no name exists yet.
                if (string.IsNullOrEmpty(this.Name))
                    this.Name = this.Query;

                this.LastExecution = DateTime.Now;

                return true;
            }
            catch
            {
            }

            return false;
        }


        /// <summary>
        /// Overload without a site name. It passes an empty SiteName, which matters only for
        /// SearchMethod.Site.
        /// </summary>
        public static string PerformSearch( Engines engine, SearchMethod method, string uri, string extended)
        {
            return PerformSearch(engine, method, uri, extended, "");
        }

        /// <summary>
        /// Concatenates the host prefix, host, method path, query key and escaped query, then any
        /// extra parameters. Null table cells and a null extended concatenate as empty strings.
        /// </summary>
        public static string PerformSearch( Engines engine, SearchMethod method, string uri, string extended, string SiteName)
        {
            int searcherC = (int)engine,
                methodC = ((int)method) + auxilaryLink;

            // The location is appended under column 2's key, so "paris" becomes "&near=paris".
            if (!string.IsNullOrEmpty(extended))
                extended = "&" + SearchLink[searcherC][2] + extended;

            string globalCode = null;

            // Only Engines.Yahoo uses a host prefix from the last row (null for Web) and fixed
            // trailing parameters; for News the prefix is "news.".
            if (engine == Engines.Yahoo)
            {
                globalCode = SearchLink[SearchLink.Length - 1][methodC];

                if (extended == null)
                    extended = "";

                extended += "&ei=UTF-8&x=wrt";
            }

            // Site appends the as_sitesearch filter with the given SiteName, after any location.
            if (method == SearchMethod.Site)
            {
                extended += "&as_sitesearch=" + SiteName;
            }


            // custom search parameters for google web search
            if (engine == Engines.Google && method == SearchMethod.Web)
            {
                // Google web searches insert this fixed parameter block between the method path
                // and the query key; it ends with '&' so the key follows directly.
                const string customSearchParameters = "client=pub-0000000000000000&forid=1&ie=ISO-8859-1&oe=ISO-8859-1&cof=GALT%3A%23008000%3BGL%3A1%3BDIV%3A%23336699%3BVLC%3A663399%3BAH%3Acenter%3BBGC%3AFFFFFF%3BLBGC%3A336699%3BALC%3A0000FF%3BLC%3A0000FF%3BT%3A000000%3BGFNT%3A0000FF%3BGIMP%3A0000FF%3BFORID%3A1&hl=en&";

                return "http://" + globalCode + SearchLink[searcherC][0] +
                    SearchLink[searcherC][methodC] + customSearchParameters + SearchLink[searcherC][1] + EscapeDataString(uri) + extended;
            }


            return "http://" + globalCode + SearchLink[searcherC][0] + 
                SearchLink[searcherC][methodC] + SearchLink[searcherC][1] + EscapeDataString(uri) + extended;
        }

        /// <summary>
        /// Copies the base fields first, then the search fields; Searcher comes before Method
        /// because of the setter rule above. A non-Search target throws TypeLoadException before
        /// anything is copied.
        /// </summary>
        public override void CopyTo(Item item)
        {
            Search searchItem = item as Search;

            if (searchItem == null)
                throw new TypeLoadException();

            // The fields are copied from this object to searchItem, after base.CopyTo.
            base.CopyTo(item);

            searchItem.Query = this.Query;
        	searchItem.Name = this.Name;
            searchItem.Searcher = this.Searcher;
            searchItem.Method = this.Method;
            searchItem.LastExecution = this.LastExecution;

            searchItem.Location = this.Location;
            searchItem.SiteName = this.SiteName;
        }

        /// <summary>
        /// Escapes each space-separated word and joins the words with '+', so "a b&amp;c" gives
        /// "a+b%26c"; null or empty input gives "". Consecutive spaces produce empty words, so "a
        /// b" becomes "a++b".
        /// </summary>
        public static string EscapeDataString(string uri)
        {
            if (string.IsNullOrEmpty(uri))
                return "";

            string[] tmp = uri.Split(' ');

            if (tmp.Length == 0)
            {
                return "";
            } else if (tmp.Length == 1)
            {
                return Uri.EscapeDataString(uri);
            }

            string s = "";

            // one more cycle and avoiding last '+' symbol
            for (int i = 0; i < tmp.Length - 1; i++)
            {
                s += Uri.EscapeDataString(tmp[i]) + '+';
            }

            s += Uri.EscapeDataString(tmp[tmp.Length - 1]);

            return s;
        }

        /// <summary>
        /// Reverses EscapeDataString: '+' becomes a space before unescaping, so "a+b%26c" gives "a
        /// b&amp;c", while an escaped plus "%2B" survives as '+'.
        /// </summary>
        private static string NormalizedUri(string url)
        {
            return Uri.UnescapeDataString(url.Replace('+', ' ')).Replace("%20", " ");
        }

		/// <summary>
		/// Returns only the query text, which may be null.
		/// </summary>
		public override string ToString()
		{
			return Query;
		}
    }   // class Search
}
