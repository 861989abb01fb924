// Stand-in for Xamarin.Essentials (not on NuGet): the app data folder, and a file "opened" by printing its path and type.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LormeNix.BuilderProducts");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string ContentType { get; set; }
    }

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        /// <summary>
        /// Only prints the path and type, while Xamarin.Essentials hands the file to another app.
        /// </summary>
        public static Task OpenAsync(OpenFileRequest request)
        {
            Console.WriteLine($"open {request.File.FullPath} ({request.File.ContentType})");
            return Task.CompletedTask;
        }
    }
}
