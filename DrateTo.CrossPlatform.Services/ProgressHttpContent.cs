/*
 * Streams a request body from a source stream in fixed-size chunks and reports the running total
 * of bytes written to a callback after each chunk, so uploads can show progress. The length is
 * reported up front from the source stream. PrepareContent guards against sending the body a
 * second time from a stream that cannot be rewound.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace DrateTo.CrossPlatform.Services
{
    public class ProgressHttpContent : StreamContent
    {
        private const int defaultBufferSize = 1024;

        private Stream content;
        private Int32 bufferSize;
        private bool contentConsumed;
        private Action<ulong> _writeBytesCallback;

        public ProgressHttpContent(Stream content, Action<ulong> writeBytesCallback) : this(content, defaultBufferSize, writeBytesCallback) { }

        public ProgressHttpContent(Stream content, int bufferSize, Action<ulong> writeBytesCallback) : base(content, bufferSize)
        {
            if (content == null)
                throw new ArgumentNullException("content");

            if (bufferSize <= 0)
                throw new ArgumentOutOfRangeException("bufferSize");

            this.content = content;
            this.bufferSize = bufferSize;
            _writeBytesCallback = writeBytesCallback;
        }
        private Action<ulong> WriteBytesCallback { get; set; }

        protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            PrepareContent();

            // The copy runs synchronously on a thread-pool task. With 1024-byte chunks and a
            // 2500-byte source that fills each read, the callback receives 1024, 2048 and then
            // 2500.
            return Task.Run(() =>
            {
                var buffer = new Byte[this.bufferSize];
                var length = this.content.Length;
                var totalWritten = 0;

                // The source stream is disposed once the copy ends.
                using (this.content)
                {
                    while (true)
                    {
                        var count = this.content.Read(buffer, 0, buffer.Length);
                        if (count <= 0)
                            break;

                        stream.Write(buffer, 0, count);
                        this._writeBytesCallback((UInt64)(totalWritten += count));
                    }
                }
            });
        }

        /// <summary>
        /// Always reports the source's Length as known, so the source stream must support the
        /// Length property.
        /// </summary>
        protected override bool TryComputeLength(out long length)
        {
            length = this.content.Length;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.content.Dispose();
            }

            base.Dispose(disposing);
        }

        private void PrepareContent()
        {
            if (contentConsumed)
            {
                // If the content needs to be written to a target stream a 2nd time, then the stream must support
                // seeking (e.g. a FileStream), otherwise the stream can't be copied a second time to a target 
                // stream (e.g. a NetworkStream).
                if (content.CanSeek)
                {
                    content.Position = 0;
                }
                else
                {
                    throw new InvalidOperationException("SR.net_http_content_stream_already_read");
                }
            }

            // Set on every call, so only the first serialization skips the rewind check.
            contentConsumed = true;
        }
    }
}
