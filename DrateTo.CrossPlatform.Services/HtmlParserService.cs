/*
 * Parses an HTML string with HtmlAgilityPack and, for every element with the given tag name
 * anywhere in the document, returns a dictionary of its attribute names and values in document
 * order.
 */
using System.Collections.Generic;
using DrateTo.ServiceInterfaces;
using HtmlAgilityPack;

namespace DrateTo.CrossPlatform.Services
{
    public class HtmlParserService : IHtmlParserService
    {
        public List<Dictionary<string, string>> GetAllTags(string tagName, string html)
        {
            var allTags = new List<Dictionary<string, string>>();
            
            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            var tags = doc.DocumentNode.Descendants(tagName);
            foreach (var link in tags)
            {
                var attrs = new Dictionary<string, string>();
                foreach (var attr in link.Attributes)
                {
                    attrs.Add(attr.Name, attr.Value);
                }
                // An element without attributes still adds an empty dictionary, so the list count
                // equals the number of matching elements.
                allTags.Add(attrs);
            }

            return allTags;
        }
    }
}
