/*
 * How an image is fitted to a target size: by shrinking or by zooming.
 */
namespace DrateTo.ServiceInterfaces
{
    public enum PictureScaleStrategy
    {
        Shrink,
        Zoom
    }
}
