using System;
using System.Collections.Generic;
using System.Xml;

namespace Extra.Collection
{
    /// <summary>
    /// The album of the collection's gallery element: each imagearray is a CG, numbered in order,
    /// whose children name its variants by object and image; each movie child is a movie, numbered
    /// in order. Once registered, an image shown in the story unlocks its entry in AlbumManager.
    /// </summary>
    public class Gallery
    {
        private static readonly Dictionary<string, Action> registered = new Dictionary<string, Action>();
        private readonly Dictionary<string, Action> entries = new Dictionary<string, Action>();

        public Gallery(XmlNode node)
        {
            int cg = 0, movie = 0;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name == "imagearray")
                {
                    int id = cg++;
                    foreach (XmlNode variant in child.ChildNodes)
                    {
                        string key = Key(variant);
                        entries[key] = () => AlbumManager.Instance.Unlock(AlbumManager.AlbumUnlockTypeCGKey, id, key);
                    }
                }
                else if (child.Name == "movie")
                {
                    int id = movie++;
                    entries[Key(child)] = () => AlbumManager.Instance.Unlock(AlbumManager.AlbumUnlockTypeMovieKey, id, null);
                }
            }
        }

        private static string Key(XmlNode node)
        {
            return XMLHelper.attrString(node, "object") + ":" + XMLHelper.attrString(node, "image");
        }

        public void Register()
        {
            foreach (var entry in entries)
            {
                registered[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Unlocks the album entry of a shown image, if it has one.
        /// </summary>
        public static void Unlock(string objectName, string imageName)
        {
            Action unlock;
            if (registered.TryGetValue(objectName + ":" + imageName, out unlock)) unlock();
        }
    }
}
