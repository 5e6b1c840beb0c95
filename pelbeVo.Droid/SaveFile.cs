/*
 * Writes byte arrays to files and opens them with an app on the device, and reads bundled assets
 * into memory. SaveFiles writes to the app data folder and then calls OpenFile. OpenFile copies
 * the file to the root of external storage, picks a MIME type from its extension and asks the
 * Xamarin.Essentials Launcher to open it. GetfileByte reads an asset through MainActivity's asset
 * manager and returns null on any failure.
 */
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Widget;
using Java.IO;
using pelbeVo;
using pelbeVo.Droid;
using System;
using System.IO;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using File = System.IO.File;
using Uri = Android.Net.Uri;

[assembly: Dependency(typeof(SaveFile))]
namespace pelbeVo.Droid
{
    public class SaveFile : ISaveFile
    {
        public string SaveFiles(string filename, byte[] bytes)
        {
            // A file of the same name is overwritten; the returned path is this app-data copy, not
            // the external-storage copy.
            var filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), filename);
            File.WriteAllBytes(filePath, bytes);
            OpenFile(filePath, filename);
            return filePath;
        }
        public byte[] GetfileByte(string filename)
        {
            try
            {
                Stream stream = MainActivity.assetsMGR.Open(filename);

                // Copies in 16 KB chunks until Read returns 0 at the end of the stream.
                byte[] buffer = new byte[16 * 1024];
                using (MemoryStream ms = new MemoryStream())
                {
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, count);
                    }
                    return ms.ToArray();
                }
            }

            catch
            {
                return null;
            }
        }

        public void OpenFile(string filePath, string filename)
        {
            byte[] bytes = File.ReadAllBytes(filePath);
            string state = Android.OS.Environment.ExternalStorageState;

            string type = "";
            switch (System.IO.Path.GetExtension(filePath).ToLower())
            {
                case ".doc":
                case ".docx":
                    type = "application/msword";
                    break;
                case ".pdf":
                    type = "application/pdf";
                    break;
                case ".xls":
                case ".xlsx":
                    type = "application/vnd.ms-excel";
                    break;
                case ".jpg":
                case ".jpeg":
                case ".png":
                    type = "image/jpeg";
                    break;
                default:
                    type = "*/*";
                    break;
            }
            string path = Android.OS.Environment.ExternalStorageDirectory.Path + "/" + filename;


            File.WriteAllBytes(path, bytes);

            Java.IO.File file = new Java.IO.File(path);
            file.SetReadable(true);


            try
            {
                // OpenAsync is not awaited, so only exceptions thrown before it returns its task
                // reach the catch below.
                Launcher.OpenAsync(new OpenFileRequest(filename, new ReadOnlyFile(path, type)));
            }
            catch (Exception ex)
            {
                Toast.MakeText(MainActivity.Current, "There's no app to open dpf files", ToastLength.Short).Show();
            }



        }

    }
}
