namespace DrateTo.ServiceInterfaces
{
    //
    // Zusammenfassung:
    //     Specifies the scenario to be used when a thumbnail is requested.
    public enum ThumbnailMode
    {
        //
        // Zusammenfassung:
        //     A thumbnail appropriate for a view of mostly pictures.
        PicturesView,
        //
        // Zusammenfassung:
        //     A thumbnail appropriate for a view of videos.
        VideosView,
        //
        // Zusammenfassung:
        //     A thumbnail appropriate for a view of music tracks.
        MusicView,
        //
        // Zusammenfassung:
        //     A thumbnail appropriate for a view of mostly documents, such as Word or PowerPoint
        //     files.
        DocumentsView,
        //
        // Zusammenfassung:
        //     A thumbnail appropriate for a view that is specific to list.
        ListView,
        //
        // Zusammenfassung:
        //     A thumbnail appropriate for a view of an icon.
        SingleItem
    }
}
