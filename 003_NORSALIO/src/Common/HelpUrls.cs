/*
 * Builds help page links from a fixed URL template, filling in the platform, the product version
 * and a chapter slug looked up in a table that the static constructor fills.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common;


namespace NORSALIO.Common
{
  public static class HelpUrls
  {
     /// <summary>
     /// Format: platform,version,chapter
     /// </summary>
     private const string FORMAT_URL = "http://www.vendor.example/help?platform={0}&version={1}&chapter={2}";

     static HelpUrls()
     {
        chapters = new Dictionary<HelpChapters, string>();
        chapters[HelpChapters.GENERAL] = "general";
        chapters[HelpChapters.SENTTHRU] = "sentthru";
        chapters[HelpChapters.NEWEMAIL] = "newemail";
        chapters[HelpChapters.EDITEMAIL] = "editemail";
        chapters[HelpChapters.ATTACH] = "attach";
     }

     private static Dictionary<HelpChapters, string> chapters;

     private static string Platform
     {
        get
        {
           return "outlook";
        }
     }

     public static string GetUrl(HelpChapters chapter)
     {
        // A chapter with no entry in the table makes the indexer throw KeyNotFoundException.
        return String.Format(FORMAT_URL, Platform, Product.Version, chapters[chapter]);
     }
  }
}
