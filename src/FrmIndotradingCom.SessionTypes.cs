/*
 * Declares the data types behind a collection run, plus an empty part of the form class.
 * AppSession holds the mutable per-run state. Its constructor fills in start
 * values, and SetData later swaps in result and log lists together while stamping the update time.
 * The other classes are plain property bags with no validation.
 */
using AngleSharp;
using AngleSharp.Html.Parser;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin.Library;
using Sunny.UI;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
    }
    /// <summary>
    /// Holds one listing entry as three free strings. Any of them may be null, because nothing here
    /// sets them.
    /// </summary>
    public class DataList
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Location { get; set; }
    }
    class addcity
    {
        /// <summary>
        /// Stores the three arguments exactly as given, with no null or empty checks.
        /// </summary>
        public addcity(string name, string url, string city)
        {
            this.name = name;
            this.url = url;
            this.city = city;
        }

        public string name { get; set; }
        public string url { get; set; }
        public string city { get; set; }
    }
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        public int TargetLimit { get; set; }
        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }
        public int Page { get; set; }
        public int ScrollKe { get; set; }
        public bool IsProcessing { get; set; }
        public bool IsStopScroll { get; set; }
        public AppSettings Cfg { get; set; }
        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }
        public int JmlInsert { get; set; }
        public int JmlUpdate { get; set; }
        public int JmlIgnored { get; set; }
        public DateTime LastUpdate { get; set; }
        /// <summary>The extractors that the tool's codes set up, by name; not saved with the session.</summary>
        [JsonIgnore]
        public Dictionary<string, ExtractorBase> Extractors { get; } = new Dictionary<string, ExtractorBase>();
        /// <summary>The extractor put in under the name, else a base one for this session.</summary>
        public ExtractorBase this[string name] => Extractors.TryGetValue(name, out var extractor) ? extractor : new ExtractorBase(this);
        /// <summary>
        /// Strings start empty rather than null, and every list starts empty, so callers can append
        /// without null checks. Page and ScrollKe count from 1, TargetLimit defaults to 10, and all
        /// counters start at zero.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            LastUpdate = DateTime.UtcNow;
        }
        /// <summary>
        /// Assigns the caller's list references directly, so later changes the caller makes to
        /// those lists show up in the session. Targets, the id lists and the counters are left
        /// untouched.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
    /// <summary>
    /// Wraps a single data member, which stays null until it is assigned.
    /// </summary>
    public class OlxUser
    {
        public OlxUserData data { get; set; }

    }
}
