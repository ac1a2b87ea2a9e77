/*
 * Concatenates JSON for episodes and programs, with no escaping of the given strings. It wraps
 * them in a page whose inline script sets window.__NUXT__ to the programs and four lanes. The
 * other helpers run a page through the fetch path and reach private form members by reflection.
 * Parallel test runs are disabled for the whole assembly because the tests share static
 * RegistryConfig state and forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OnsenV4.Tests
{
    /// <summary>
    /// Builds a saved page in the shape the site delivers: window.__NUXT__ set by an inline script.
    /// </summary>
    static class TestPage
    {
        /// <summary>
        /// Guests become objects with a name, and premium is always false.
        /// </summary>
        public static string Content(string title, string date, string url, bool movie = false, string image = "", params string[] guests)
        {
            return "{\"title\":\"" + title + "\",\"delivery_date\":\"" + date + "\",\"streaming_url\":\"" + url + "\",\"movie\":" + (movie ? "true" : "false")
                + ",\"premium\":false,\"poster_image_url\":\"" + image + "\",\"guests\":[" + string.Join(",", guests.Select(g => "{\"name\":\"" + g + "\"}")) + "]}";
        }

        public static string Program(string title, int[] days, string[] performers, params string[] contents)
        {
            return "{\"title\":\"" + title + "\",\"delivery_day_of_week\":[" + string.Join(",", days) + "],\"performers\":["
                + string.Join(",", performers.Select(p => "{\"name\":\"" + p + "\"}")) + "],\"contents\":[" + string.Join(",", contents) + "]}";
        }

        /// <summary>
        /// lanes[i] holds the programs of lane 7 + i.
        /// </summary>
        public static string Html(string[] all, params string[][] lanes)
        {
            // Lanes 7 to 10 are always written, and missing ones are empty. For example, one lane
            // array gives "7:[…]", "8:[]", "9:[]" and "10:[]".
            var parts = new List<string> { "all:[" + string.Join(",", all) + "]" };
            for (int i = 0; i < 4; i++)
            {
                parts.Add((7 + i) + ":[" + (i < lanes.Length ? string.Join(",", lanes[i]) : "") + "]");
            }
            return "<html><head><script src=\"/app.js\"></script><script type=\"text/javascript\">window.__NUXT__=(function(){return {state:{programs:{programs:{"
                + string.Join(",", parts) + "}}}};})();</script></head><body><div id=\"__nuxt\"></div></body></html>";
        }

        /// <summary>
        /// Runs the page through the same two calls that PageWithoutNuxtThrows makes directly, with
        /// every log line added to the given list.
        /// </summary>
        public static List<ProgramItem> Fetch(string html, List<string> log, out Dictionary<string, List<ProgramItem>> dic)
        {
            var sendJS = MainForm.CreateHtmlSendJS(html, log.Add);
            Common.GetOnsenProgramJson(sendJS, log.Add, out List<ProgramItem> list, out dic);
            return list;
        }

        public static T Field<T>(object o, string name)
        {
            // GetField returns null for a missing name, so a mistyped name fails with
            // NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Call(object o, string name, params object[] args)
        {
            // Invoke wraps any exception from the called method in a TargetInvocationException.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
