// Stand-in for Plugin.FilePicker (picking a file is device UI): picks the file that PELBEVO_PICK_FILE names, else cancels.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;

namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        public FileData(string fileName, byte[] dataArray)
        {
            FileName = fileName;
            DataArray = dataArray;
        }

        public string FileName { get; }

        public byte[] DataArray { get; }
    }
}

namespace Plugin.FilePicker
{
    public class CrossFilePicker
    {
        public static CrossFilePicker Current { get; } = new CrossFilePicker();

        // Null means the user cancelled.
        public async Task<FileData> PickFile()
        {
            var path = Environment.GetEnvironmentVariable("PELBEVO_PICK_FILE");
            if (string.IsNullOrEmpty(path))
                return null;
            return new FileData(Path.GetFileName(path), await File.ReadAllBytesAsync(path));
        }
    }
}
