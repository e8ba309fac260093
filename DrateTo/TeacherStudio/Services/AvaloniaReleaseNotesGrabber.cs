/*
 * Builds one HTML page of release notes for a list of update items on top of the NetSparkle
 * grabber. DownloadAllReleaseNotes starts from the inherited InitialHTML and fetches each item's
 * notes in list order. It formats each item through ReleaseNotesTemplate, then closes the body and
 * html tags itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NetSparkleUpdater;

namespace TeacherStudio.Services;

public class AvaloniaReleaseNotesGrabber : ReleaseNotesGrabber
{
    /// <summary>
    /// The third base constructor argument is always null here; callers supply only the template
    /// and the head addition.
    /// </summary>
    public AvaloniaReleaseNotesGrabber(string releaseNotesTemplate, string htmlHeadAddition) 
        : base(releaseNotesTemplate, htmlHeadAddition, null!)
    {
    }

    public override async Task<string> DownloadAllReleaseNotes(List<AppCastItem> items,
        AppCastItem latestVersion,
        CancellationToken cancellationToken)
    {
        StringBuilder sb = new StringBuilder(InitialHTML);
        bool hasAddedFirstItem = false;
        foreach (AppCastItem castItem in items)
        {
            string rNotes = await GetReleaseNotes(castItem, cancellationToken);
            // Template slots are {0} version, {1} date, {2} notes and {3} a fixed white colour.
            // The date is left empty when it is MinValue or MaxValue, and every item after the
            // first is preceded by a <br/>.
            sb.Append(string.Format((hasAddedFirstItem ? "<br/>" : "") + ReleaseNotesTemplate,
                castItem.Version,
                castItem.PublicationDate != DateTime.MinValue && castItem.PublicationDate != DateTime.MaxValue ?
                    castItem.PublicationDate.ToString(DateFormat) : "",
                rNotes,
                "#FFFFFF"));
            hasAddedFirstItem = true;
        }
        sb.Append("</body></html>");
        return sb.ToString();
    }
}
