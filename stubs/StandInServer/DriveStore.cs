// Stand-in for a cloud drive's storage (Google Drive, OneDrive): items (folders and files) kept in a folder
// on disk, items.json for names and parents, one file per item's content under blobs/.
using System.Text.Json;

namespace StandInServer;

public class DriveItem
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string ParentId { get; set; }
    public bool IsFolder { get; set; }
    public DateTime Modified { get; set; }
    public long Size { get; set; }
}

public class DriveStore
{
    private readonly string _folder;
    private readonly string _itemsFile;
    private readonly object _lock = new();
    private readonly List<DriveItem> _items;

    public DriveStore(string folder, string rootId)
    {
        _folder = folder;
        RootId = rootId;
        Directory.CreateDirectory(Path.Combine(folder, "blobs"));
        _itemsFile = Path.Combine(folder, "items.json");
        _items = File.Exists(_itemsFile) ? JsonSerializer.Deserialize<List<DriveItem>>(File.ReadAllText(_itemsFile)) ?? new() : new();
    }

    public string RootId { get; }

    public DriveItem Get(string id)
    {
        lock (_lock)
            return _items.FirstOrDefault(item => item.Id == id);
    }

    public List<DriveItem> Children(string parentId)
    {
        lock (_lock)
            return _items.Where(item => item.ParentId == parentId).OrderBy(item => item.Name).ToList();
    }

    public List<DriveItem> All()
    {
        lock (_lock)
            return _items.ToList();
    }

    public DriveItem Find(string parentId, string name)
    {
        lock (_lock)
            return _items.FirstOrDefault(item => item.ParentId == parentId && item.Name == name);
    }

    /// <summary>
    /// An unknown parentId is kept as given, where Google Drive answers a create under an unknown
    /// parent with 404.
    /// </summary>
    public DriveItem Create(string parentId, string name, bool isFolder, byte[] content = null)
    {
        lock (_lock)
        {
            var item = new DriveItem
            {
                Id = Guid.NewGuid().ToString("N"), Name = name, ParentId = parentId ?? RootId, IsFolder = isFolder,
                Modified = DateTime.UtcNow,
            };
            _items.Add(item);
            if (!isFolder)
                WriteBlob(item, content ?? Array.Empty<byte>());
            Save();
            return item;
        }
    }

    public void Write(DriveItem item, byte[] content)
    {
        lock (_lock)
        {
            WriteBlob(item, content);
            Save();
        }
    }

    public byte[] Read(DriveItem item) => File.ReadAllBytes(BlobPath(item));

    public void Update(DriveItem item, string name, string parentId)
    {
        lock (_lock)
        {
            if (!string.IsNullOrEmpty(name)) item.Name = name;
            if (!string.IsNullOrEmpty(parentId)) item.ParentId = parentId;
            item.Modified = DateTime.UtcNow;
            Save();
        }
    }

    public void Delete(DriveItem item)
    {
        lock (_lock)
        {
            foreach (var child in _items.Where(child => child.ParentId == item.Id).ToList())
                Delete(child);
            _items.Remove(item);
            if (File.Exists(BlobPath(item)))
                File.Delete(BlobPath(item));
            Save();
        }
    }

    public long UsedBytes()
    {
        lock (_lock)
            return _items.Sum(item => item.Size);
    }

    private string BlobPath(DriveItem item) => Path.Combine(_folder, "blobs", item.Id);

    private void WriteBlob(DriveItem item, byte[] content)
    {
        File.WriteAllBytes(BlobPath(item), content);
        item.Size = content.Length;
        item.Modified = DateTime.UtcNow;
    }

    private void Save() => File.WriteAllText(_itemsFile, JsonSerializer.Serialize(_items));
}
