/*
 * Stores, deletes and checks files for the shared app code on Android. Both StoreImageAsync
 * overloads make sure a public tallaviobtt folder and its proNumber subfolder exist. They then
 * convert the image with toGrayscale and save it as a JPEG in the app's external Documents folder,
 * the same folder GetFolderForShare returns. DeleteDirectory strips file-like segments from a path
 * and removes either that folder or, through DeleteImage, a file. ObjectToByteArray turns a Bitmap
 * passed as object into PNG bytes.
 */
using System;
using System.Threading.Tasks;
using Java.IO;
using System.IO;
using Android.OS;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using Android.Graphics;
using System.Linq;
using Android.App;
using File = Java.IO.File;
using Environment = Android.OS.Environment;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure
{
    public class AndroidFolderProvider : IFolderProvider
    {
        /// <summary>
        /// Application context, read when the provider is created; it is used to resolve the app's
        /// external files folder.
        /// </summary>
        Android.Content.Context mContext = Application.Context; 
        public string GetFolderForShare()
        {
            // Path.Combine with one argument returns it unchanged, so this is the app-specific
            // external Documents folder.
            return System.IO.Path.Combine(mContext.GetExternalFilesDir(Environment.DirectoryDocuments).ToString());
        }

        /// <summary>
        /// Makes sure the public tallaviobtt folder and its proNumber subfolder exist. It then
        /// writes a grayscale JPEG at quality 50, named filename plus a timestamp, and returns the
        /// file's full path.
        /// </summary>
        public async Task<string> StoreImageAsync(string proNumber, string filename, byte[] imageData)
        {
            var mainExternalStorage = Environment.GetExternalStoragePublicDirectory("tallaviobtt");
            File direct = new File(mainExternalStorage.AbsolutePath);

            if (!direct.Exists())
            {
                direct.Mkdirs();
            }

            direct = new File(mainExternalStorage.AbsolutePath +"/" + proNumber);

            if (!direct.Exists())
            {
                direct.Mkdirs();
            }

            // The timestamp adds 17 digits, year down to milliseconds, so repeated saves under one
            // filename get distinct names unless they fall in the same millisecond.
            var nameFile = filename + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg";
            var filePath = System.IO.Path.Combine(mContext.GetExternalFilesDir(Environment.DirectoryDocuments).ToString(), nameFile);

            File file = new File(filePath);
            if (file.Exists()) file.Delete();
              // imageData has to hold an image format BitmapFactory can decode.
              var bitma = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length);
            var result = toGrayscale(bitma);
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                // Quality 50 out of 100 trades detail for smaller files; the stream is closed
                // before the path is returned.
                await result.CompressAsync(Android.Graphics.Bitmap.CompressFormat.Jpeg, 50, stream);
            }

            return filePath;
        }

        /// <summary>
        /// Works like the byte-array overload, but the object has to be an Android Bitmap already;
        /// anything else fails at the cast.
        /// </summary>
        public async Task<string> StoreImageAsync(string proNumber, string filename, object bitmap)
        {
            var mainExternalStorage = Environment.GetExternalStoragePublicDirectory("tallaviobtt");
            File direct = new File(mainExternalStorage.AbsolutePath);

            if (!direct.Exists())
            {
                direct.Mkdirs();
            }

            direct = new File(mainExternalStorage.AbsolutePath + "/" + proNumber);

            if (!direct.Exists())
            {
                direct.Mkdirs();
            }

            var nameFile = filename + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg";
            var filePath = System.IO.Path.Combine(mContext.GetExternalFilesDir(Environment.DirectoryDocuments).ToString(), nameFile);
            File file = new File(filePath);
            if (file.Exists()) file.Delete();
            var result = toGrayscale((Bitmap)bitmap);
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                await result.CompressAsync(Android.Graphics.Bitmap.CompressFormat.Jpeg, 50, stream);
            }

            return filePath;
        }

        public bool DeleteImage(string path)
        {

            File file = new File(path);
            // Returns true when no file is there, so false only means an existing file could not
            // be deleted.
            if (file.Exists())
                return file.Delete();

            return true;
        }

        public bool DeleteDirectory(string path)
        {
            // Drops every path segment that contains a dot, e.g. /data/pod/img.jpg becomes
            // /data/pod; a folder whose name has a dot is dropped as well.
            var pathFolder = string.Join("/",path.Split('/').ToArray().Where(n => !n.Contains(".")));
            File dir = new File(pathFolder);
            if (dir.IsDirectory)
            {
                if (dir.Exists())
                {
                    // Java's File.delete removes a directory only when it is empty and returns
                    // false otherwise.
                    return dir.Delete();
                }
            }
            else
            {
                // A path that is not a directory, including one that does not exist, goes to
                // DeleteImage, which returns true when nothing is there.
                return this.DeleteImage(pathFolder);
            }

            return true;
        }

        public bool FileExists(string path)
        {
            var file = new Java.IO.File(path);
            if (file.Exists())
                return true;

            return false;
        }

        public Bitmap toGrayscale(Bitmap bmpOriginal)
        {
            int height = bmpOriginal.Height;
            // RGB565 stores 16 bits per pixel and no alpha; the new bitmap has the source's width
            // and height.
            var bmpGrayscale = Bitmap.CreateBitmap(bmpOriginal.Width, height, Bitmap.Config.Rgb565);

            var c = new Canvas(bmpGrayscale);
            var paint = new Paint();
            var cm = new ColorMatrix();
            // Saturation 0 makes the colour matrix map each pixel to its luminance, which gives
            // gray.
            cm.SetSaturation(0);
            var f = new ColorMatrixColorFilter(cm);
            paint.SetColorFilter(f);
            c.DrawBitmap(bmpOriginal, 0, 0, paint);
            return bmpGrayscale;
        }

        public Byte[] ObjectToByteArray(Object obj)
        {
            Bitmap bmp = (Bitmap)obj;
            byte[] byteArray;
            using (MemoryStream ms = new MemoryStream())
            {
                // PNG is lossless, so the quality argument 0 is ignored; a null object yields an
                // empty array.
                bmp?.Compress(Bitmap.CompressFormat.Png, 0, ms);
                byteArray = ms?.ToArray();
            }
            return byteArray;
        }
    }
}
