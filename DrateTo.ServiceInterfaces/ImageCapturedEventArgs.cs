using System;
using System.IO;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Result of taking or picking a picture: Stream holds the image when IsSuccessful is true.
    /// </summary>
    public class ImageCapturedEventArgs : EventArgs
    {
        public ImageCapturedEventArgs(object sender, bool isSuccessful = false, Stream? stream = null)
        {
            Sender = sender;
            IsSuccessful = isSuccessful;
            Stream = stream;
        }

        public object Sender { get; }
        public bool IsSuccessful { get; }
        public Stream? Stream { get; }
    }
}
