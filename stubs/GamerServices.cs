/*
 * Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have. The
 * console's guide and marketplace (sign-in and billing) are not rebuilt: GamerServicesComponent
 * does nothing, Guide answers that the game is not bought (trial mode) and that no guide is on
 * screen, and its storage device selector picks the one device there is (this machine's disk) and
 * calls back at once.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        // The marketplace stand-in: the game is never bought here.
        public static bool IsTrialMode { get; private set; } = true;

        public static bool IsVisible
        {
            get { return false; }
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            Task<StorageDevice> selection = new Task<StorageDevice>(s => new StorageDevice(), state);
            selection.RunSynchronously();
            if (callback != null)
            {
                callback(selection);
            }
            return selection;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }
}
