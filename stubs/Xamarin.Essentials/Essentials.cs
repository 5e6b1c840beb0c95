// Stand-in for Xamarin.Essentials (the served build throws off-device): the device features the app calls, as this host answers them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Granted
    }

    public static class Permissions
    {
        // The device grants what the app asks for.
        public abstract class BasePermission
        {
            public Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class StorageRead : BasePermission
        {
        }

        public class Photos : BasePermission
        {
        }
    }

    public static class Browser
    {
        public static readonly List<string> Opened = new List<string>();

        // Hands the address to the host.
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine("Browser: " + uri);
            Opened.Add(uri);
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static readonly List<OpenFileRequest> Opened = new List<OpenFileRequest>();

        // Hands the file to the host's viewer.
        public static Task OpenAsync(OpenFileRequest request)
        {
            Console.WriteLine("Launcher: " + request.File.FullPath + " " + request.File.ContentType);
            Opened.Add(request);
            return Task.CompletedTask;
        }
    }

    public class OpenFileRequest
    {
        public OpenFileRequest(string title, ReadOnlyFile file)
        {
            File = file;
        }

        public ReadOnlyFile File { get; }
    }

    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath, string contentType)
        {
            FullPath = fullPath;
            ContentType = contentType;
        }

        public string FullPath { get; }

        public string ContentType { get; }
    }

    public enum NetworkAccess
    {
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo();
    }

    public struct DisplayInfo
    {
        // As the host's screen (Forms' Device.Info): 2.625 pixels a unit.
        public double Density => 2.625;
    }
}
