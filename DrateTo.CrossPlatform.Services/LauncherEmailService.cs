/*
 * Composes mailto URIs from addresses, subject, body and file paths and hands them to the launcher
 * service, which opens whatever mail handler the platform has for them. No mail is sent by this
 * code itself.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace DrateTo.CrossPlatform.Services
{
    public class LauncherEmailService : IEmailService
    {
        private readonly ILauncherService _launcherService;

        public LauncherEmailService(ILauncherService launcherService)
        {
            _launcherService = launcherService;
        }

        public async Task Send(string to, string subject)
        {
            await _launcherService.LaunchUriAsync(new Uri("mailto:" + to + "?subject=" + subject));
        }

        public async Task Send(string mailAddress)
        {
            await _launcherService.LaunchUriAsync(new Uri("mailto:" + mailAddress));
        }
        /// <summary>
        /// A mailto link with subject, body and one attach parameter per file (the local path);
        /// mail clients that read attach add the files to the new mail.
        /// </summary>
        public async Task Send(string subject, string content, string to, IStorageFileWrapper[] files)
        {
            // Each file path is escaped and becomes its own attach parameter, so two files give
            // "&attach=p1&attach=p2"; an empty array adds nothing.
            var attachments = string.Concat(files.Select(file => "&attach=" + Uri.EscapeDataString(file.Path)));
            await _launcherService.LaunchUriAsync(new Uri("mailto:" + to + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(content) + attachments));
        }

        public async Task Send(string subject, string content, IStorageFileWrapper[] files)
        {
            // An empty recipient yields a URI such as mailto:?subject=..., leaving the address for
            // the user to fill in.
            await Send(subject, content, string.Empty, files);
        }

        public virtual async Task Send(string[] mailAddresses)
        {
            // Duplicates are dropped by exact string comparison before joining, so ["a","b","a"]
            // becomes bcc "a;b".
            var addresses = string.Join(";", mailAddresses.Distinct());
            await _launcherService.LaunchUriAsync(new Uri("mailto:?bcc=" + addresses));

        }
    }
}
