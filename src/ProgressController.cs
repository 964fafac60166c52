/*
 * Keeps the completion state of every level in two static arrays, one per world, and mirrors them
 * to the binary file omni.save in the working directory. Start installs the default states and
 * LoadFile then overwrites them from disk; WinLevel and GetSecret update the current level's state
 * and save at once. Every load or save recounts finished levels into LevelsComplete, which the map
 * screens read to unlock worlds.
 */
using System;
using System.IO;
using UnityEngine;

public class ProgressController : MonoBehaviour
{
    /// <summary>
    /// Values 0 to 4 are real states; count is the exclusive bound used to validate loaded values
    /// and is also what GetLevelState returns for an unknown world.
    /// </summary>
    public enum LevelState
    {
        locked,         // Not unlocked
        unlocked,       // Unlocked, not beaten
        complete,       // Unlocked, beaten,
        secret,         // Unlocked, secret found, not beaten
        completesecret, // Unlocked, beaten, secret found
        count,
        qword = int.MaxValue
    }

    public static LevelState[] World1Levels = new LevelState[10];
    public static LevelState[] World2Levels = new LevelState[11];

    /// <summary>
    /// Index 0 holds world 1's number of complete or completesecret levels, index 1 world 2's;
    /// filled by CountLevels.
    /// </summary>
    public static int[] LevelsComplete = new int[2];

    public static int LastWorld = 1;
    public static int CurrentLevel = 0;

    static string[] WorldNames = new  string[] {"world1","world2"};

    /// <summary>
    /// Defaults: the first six world 1 levels and the first eight world 2 levels start unlocked;
    /// LoadFile then replaces them with saved values when the file is readable.
    /// </summary>
    void Start()
    {
        //Set all default world states here
        World1Levels = new LevelState[]
        {
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.locked,
            LevelState.locked,
            LevelState.locked,
            LevelState.locked
        };

        World2Levels = new LevelState[]
        {
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.unlocked,
            LevelState.locked,
            LevelState.locked,
            LevelState.locked
        };
        LoadFile();
    }

    public static void LoadFile()
    {
        Stream stream;
        try
        {
            // A missing file is the first-run case: the defaults are written out so the next load
            // finds a file.
            stream = File.OpenRead("omni.save");
        }
        catch (FileNotFoundException n)
        {
            Debug.Log("File not found - not error if first time");
            SaveFile();
            return;
        }

        BinaryReader reader = new BinaryReader(stream);
        try
        {
            for (int i = 0; i < World1Levels.Length; i++)
            {
                    byte[] bytes = reader.ReadBytes(4);
                    // ReadBytes returns fewer than four bytes at the end of the stream instead of
                    // throwing, so a short file is sent down the same EndOfStreamException path.
                    if (bytes.Length < 4)
                        throw new EndOfStreamException();
                    int state = BtoI(bytes);
                    // An out-of-range value aborts the load and rewrites the file from the arrays;
                    // entries read before the bad one have already been replaced, so the rewritten
                    // file mixes loaded and default states.
                    if (state < 0 || state >= (int)LevelState.count)
                    {
                        Debug.LogError("Incompatable values!");
                        reader.Close();
                        SaveFile();
                        return;
                    }

                    World1Levels[i] = (LevelState)state;

            }
            for (int i = 0; i < World2Levels.Length; i++)
            {
                    byte[] bytes = reader.ReadBytes(4);
                    if (bytes.Length < 4)
                        throw new EndOfStreamException();
                    int state = BtoI(bytes);
                    if (state < 0 || state >= (int)LevelState.count)
                    {
                        Debug.LogError("Incompatable values!");
                        reader.Close();
                        SaveFile();
                        return;
                    }


                    World2Levels[i] = (LevelState)state;

            }

        }
        catch (EndOfStreamException e)
        {
            // A truncated file is handled like a bad value: close, then overwrite with the current
            // arrays.
            Debug.LogError("EOS error!");
            reader.Close();
            SaveFile();
            return;

        }
        reader.Close();
        Debug.Log("Read Successful!");
        CountLevels();
    }

    public static void SaveFile()
    {
        BinaryWriter writer = new BinaryWriter(File.Open("omni.save", FileMode.Create));

        for (int i = 0; i < World1Levels.Length; i++)
        {
            // Each state is written as a four-byte int, ten for world 1 followed by eleven for
            // world 2, 84 bytes in all.
            byte[] bytes = ItoB((int)World1Levels[i]);
            writer.Write(bytes);
        }

        for (int i = 0; i < World2Levels.Length; i++)
        {
            byte[] bytes = ItoB((int)World2Levels[i]);
            writer.Write(bytes);
        }

        writer.Close();
        CountLevels();
    }

    /// <summary>
    /// Worlds are 1-based and levels 0-based; an unknown world returns count, while an out-of-range
    /// level index throws.
    /// </summary>
    public static LevelState GetLevelState(int WorldNumber, int LevelNumber)
    {
        Debug.Log(WorldNumber + " <WORLD LEVEL> " + LevelNumber);
        switch (WorldNumber)
        {
            case 1:
                return World1Levels[LevelNumber];
            case 2:
                return World2Levels[LevelNumber];
            default:
                return LevelState.count;
        }
    }
    public static void SetLevelState(int WorldNumber,int LevelNumber, LevelState newState)
    {
        switch(WorldNumber)
        {
            case 1:
                World1Levels[LevelNumber] = newState;
                break;
            case 2:
                World2Levels[LevelNumber] = newState;
                break;
        }
    }
    
    public static string WorldName(int n)
    {
        return "world_demo";
        
    }



    public static void WinLevel()
    {
        // A level whose secret was found becomes completesecret when beaten; any other state
        // becomes complete.
        LevelState ls = GetLevelState(LastWorld, CurrentLevel);
        if (ls == LevelState.secret)
            SetLevelState(LastWorld, CurrentLevel, LevelState.completesecret);
        else
            SetLevelState(LastWorld, CurrentLevel, LevelState.complete);

        SaveFile();
    }

    public static void GetSecret()
    {
        // Mirror of WinLevel: a beaten level becomes completesecret when its secret is found; any
        // other state becomes secret.
        LevelState ls = GetLevelState(LastWorld, CurrentLevel);
        if (ls == LevelState.complete)
            SetLevelState(LastWorld, CurrentLevel, LevelState.completesecret);
        else
            SetLevelState(LastWorld, CurrentLevel, LevelState.secret);

        SaveFile();
    }

    /// <summary>
    /// Splits n into four bytes, lowest first; e.g. 258 gives {2, 1, 0, 0}.
    /// </summary>
    static byte[] ItoB(int n)
    {
        byte[] b = { 0, 0, 0, 0 };
        b[0] = (byte)(n & 255);
        b[1] = (byte)((n >> 8) & 255);
        b[2] = (byte)((n >> 16) & 255);
        b[3] = (byte)((n >> 24) & 255);
        return b;
    }

    /// <summary>
    /// Inverse of ItoB: {2, 1, 0, 0} rebuilds 2 | 1&lt;&lt;8 = 258.
    /// </summary>
    static int BtoI(byte[] b)
    {
        Debug.Log("BYTE " + b[0] + " " + b[1] + " " + b[2] + " " + b[3]);
        int n = 0;
        n |= b[0];
        n |= (b[1] << 8);
        n |= (b[2] << 16);
        n |= (b[3] << 24);
        return n;
    }

 
    static void CountLevels()
    {
        // Counters are zeroed first because CountLevels runs after every load and save.
        Array.Clear(LevelsComplete,0,LevelsComplete.Length);
        //WORLD 1
        foreach (LevelState ls in World1Levels)
        {
            if (ls == LevelState.complete || ls == LevelState.completesecret)
                LevelsComplete[0]++;
        }
        foreach (LevelState ls in World2Levels)
        {
            if (ls == LevelState.complete || ls == LevelState.completesecret)
                LevelsComplete[1]++;
        }
    }

}
