/*
 * Converts Markdown text to an HTML string using the CommonMark library's converter with its
 * default settings.
 */
using System;
using CommonMark;
using DrateTo.ServiceInterfaces;

namespace DrateTo.CrossPlatform.Services
{
    public class MarkdownService : IMarkdownService
    {
        public string ConvertToHtml(string markdown)
        {
            // Convert Markdown to HTML
            return CommonMarkConverter.Convert(markdown);
        }
    }
}
