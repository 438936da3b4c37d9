/*
 * Stand-in for SevenZipSharp's extractor (not served): the members the box calls, handing the
 * unpacking of zip archives on to the framework's System.IO.Compression.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace SevenZip
{
    public class SevenZipExtractor : IDisposable
    {
        private readonly ZipArchive archive;

        public SevenZipExtractor(string archiveFullName)
        {
            // ZipFile.OpenRead throws for anything that is not a zip archive, so a 7z or other
            // archive fails here, whereas SevenZipSharp opens the formats its 7-Zip library reads.
            archive = ZipFile.OpenRead(archiveFullName);
        }

        /// <summary>Raised before each file is written.</summary>
        public event EventHandler<FileInfoEventArgs> FileExtractionStarted;

        public void ExtractArchive(string directory)
        {
            int done = 0;
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string target = Path.GetFullPath(Path.Combine(directory, entry.FullName));
                if (FileExtractionStarted != null)
                {
                    FileExtractionStarted(this, new FileInfoEventArgs(new ArchiveFileInfo { FileName = entry.FullName }, (byte)(done * 100 / archive.Entries.Count)));
                }
                if (string.IsNullOrEmpty(entry.Name))
                {
                    Directory.CreateDirectory(target);
                }
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
                done++;
            }
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }

    public struct ArchiveFileInfo
    {
        public string FileName { get; set; }
    }

    public class FileInfoEventArgs : EventArgs
    {
        public FileInfoEventArgs(ArchiveFileInfo fileInfo, byte percentDone)
        {
            FileInfo = fileInfo;
            PercentDone = percentDone;
        }

        public ArchiveFileInfo FileInfo { get; private set; }

        public byte PercentDone { get; private set; }
    }
}
