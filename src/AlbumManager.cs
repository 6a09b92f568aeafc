using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;

/// <summary>
/// Keeps the unlocked album CG images and movies, and asks SaveManager to write the general save
/// file when an unlock adds something new.
/// </summary>
public class AlbumManager
{

    public const string AlbumUnlockTypeCGKey = "AlbumCg";

    public const string AlbumUnlockTypeMovieKey = "AlbumMovie";

    private static AlbumManager _instance;

    /// <summary>
    /// Created on first access; both lists start out null.
    /// </summary>
    public static AlbumManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new AlbumManager();
            return _instance;
        }
    }

    public TextAsset albumDefinitionFile;

    private List<AlbumStructure.AlbumCG> unlockedCgs;
    private List<int> unlockedMovies;

    /// <summary>
    /// The getter builds a new list of strings on each call, so editing the result changes nothing
    /// here. While no CG list exists, it returns an empty list without creating one.
    /// </summary>
    public List<string> UnlockedCgs
    {
        get
        {
            if (unlockedCgs == null)
            {
                return new List<string>();
            }

            return unlockedCgs.Select(x => x.ToString()).ToList();
        }
        set
        {
            // Each string is read back by AlbumCG.FromString, so it must be in the form that
            // AlbumCG.ToString produces.
            unlockedCgs = value.Select(x => AlbumStructure.AlbumCG.FromString(x)).ToList();
        }
    }

    public void InitUnlockedCGList()
    {
        unlockedCgs = new List<AlbumStructure.AlbumCG>();
    }

    /// <summary>
    /// Unlike UnlockedCgs, this returns the live list and creates it on first read, so changes made
    /// by callers are kept.
    /// </summary>
    public List<int> UnlockedMovies
    {
        get
        {
            if (unlockedMovies == null)
            {
                unlockedMovies = new List<int>();
            }
            return unlockedMovies;

        }
        set
        {
            unlockedMovies = value;
        }
    }

    /// <summary>
    /// kind picks the list. key names one image within CG id and is not used for movies.
    /// </summary>
    public void Unlock(string kind, int id, string key)
    {
        switch (kind)
        {
            case AlbumUnlockTypeCGKey:
                if (unlockedCgs == null)
                {
                    unlockedCgs = new List<AlbumStructure.AlbumCG>();
                }
                // Each CG id has one entry. Unlocking id 3 with "a" and then "b" leaves one entry
                // whose images hold both.
                var cg = unlockedCgs.FirstOrDefault(w => w.id == id);
                if (cg != null)
                {
                    if (!cg.images.Contains(key))
                    {
                        cg.images.Add(key);
                        // The file is saved only when the key or id is new, so repeating an unlock
                        // writes nothing.
                        SaveManager.Instance.SaveGeneralFile();
                    }
                }
                else
                {
                    var item = new AlbumStructure.AlbumCG();
                    item.id = id;
                    item.images.Add(key);
                    unlockedCgs.Add(item);
                    SaveManager.Instance.SaveGeneralFile();
                }

                Debug.Log("ID: " + id + ", Key: " + key);
                break;

            case AlbumUnlockTypeMovieKey:
                // Reading through the property creates the list if needed, which lets the next
                // line use the field directly.
                if (!UnlockedMovies.Contains(id))
                {
                    unlockedMovies.Add(id);
                    SaveManager.Instance.SaveGeneralFile();
                }
                break;

            default:
                Debug.Log("Album Unlock Error!");
                break;
        }
    }

    public bool IsUnlocked(string kind, int id, string key)
    {
        bool ret = false;

        switch (kind)
        {
            case AlbumUnlockTypeCGKey:
                // An unknown id, or no CG list yet, counts as locked. Single below needs exactly
                // one entry for the id, which Unlock keeps by reusing the entry it finds.
                if (unlockedCgs != null && unlockedCgs.Where(w => w.id == id).Count() != 0)
                {
                    // An empty key asks whether any image of that CG is unlocked. With id 3
                    // holding "a" and "b", keys "" and "a" give true and "c" gives false.
                    if (key == String.Empty)
                    {
                        ret = true;
                    }
                    else
                        ret = unlockedCgs.Single(w => w.id == id).images.Contains(key);
                }
                else
                    ret = false;

                break;

            case AlbumUnlockTypeMovieKey:

                ret = UnlockedMovies.Contains(id);

                break;

            // An unknown kind is logged and reports false.
            default:
                Debug.Log("Album Unlock Error!");
                break;
        }

        return ret;
    }

}
