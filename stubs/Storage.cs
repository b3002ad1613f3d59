/*
 * Stand-in for XNA 3.1's Microsoft.Xna.Framework.Storage, which MonoGame does not have. The one
 * storage device is this machine's disk: a container is a folder with the container's name under
 * the user's local application data (~/.local/share on Linux), made when it is opened, and
 * TitleLocation is the folder the program runs from, where Content/ lies.
 */
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected
        {
            get { return true; }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(titleName);
        }
    }

    public class StorageContainer : IDisposable
    {
        public static string TitleLocation
        {
            get { return AppContext.BaseDirectory; }
        }

        public string TitleName { get; private set; }

        public string Path { get; private set; }

        internal StorageContainer(string titleName)
        {
            TitleName = titleName;
            Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), titleName);
            Directory.CreateDirectory(Path);
        }

        public void Dispose()
        {
        }
    }
}
