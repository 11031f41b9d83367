/*
 * Loads drum kits from a text file into one process-wide list and keeps them sorted for display.
 * DrumSet is a singleton. Its private constructor reads drumkits.txt once, building a DrumKit for
 * each "kit=" line and a DrumDefinition for each "note=name" line that follows it. Each kit sorts
 * its drums by name, ignoring case, when the next kit starts or the file ends. The set then sorts
 * its kits by name. The typed enumerators let foreach over a kit or the set yield DrumDefinition
 * or DrumKit items without casts.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using P3Tools.Misc;

namespace P3Tools.DrumSelection
{
    //*************************************************
    //DrumDefinition
    
    public class DrumDefinition : IComparable
    {
        string mName = "";
        byte mMidiNote = 0;
        /// <summary>
        /// Starts at 255, but the only constructor overwrites it, and the DrumSet loader always
        /// passes 0.
        /// </summary>
        byte mMidiChannel = 255;


        public DrumDefinition(string name, byte midiNote, byte midiChannel)
        {
            mName = name;
            mMidiNote = midiNote;
            mMidiChannel = midiChannel;
        }

        public string Name
        {
            set
            {
                mName = value;
            }
            get
            {
                return mName;
            }
        }

        public byte MidiNote
        {
            set
            {
                mMidiNote = value;
            }
            get
            {
                return mMidiNote;
            }
        }

        public byte MidiChannel
        {
            set
            {
                mMidiChannel = value;
            }
            get
            {
                return mMidiChannel;
            }
        }

        public override string ToString()
        {
            return (mName);
        }
        /// <summary>
        /// Orders drums by name ignoring case: "Snare" and "kick" are compared as "snare" and
        /// "kick", so kick sorts first. Null, or an object of any other runtime type (a subclass
        /// included), gives 1, which places this drum after it.
        /// </summary>
        public virtual int CompareTo(object value)
        {
            int retVal = 1;
            if (value != null)
            {
                if (value.GetType() == this.GetType())
                {
                    retVal = this.mName.ToLower().CompareTo(((DrumDefinition)value).Name.ToLower());
                }
            }
            return retVal;
        }
    }
    //**************************************************
    //DrumKit
    [Serializable]
    public class DrumKit : CollectionBase, IComparable
    {
        /// <summary>
        /// Set only by DrumKit(string). Name exposes it read-only, and CompareTo and ToString use
        /// it.
        /// </summary>
        private string mName = "";

        public DrumKit(string name)
        {
            mName = name;
        }

        /// <summary>
        /// Adds each DrumDefinition of val to this kit. These are references, so both kits share
        /// the same drum objects.
        /// </summary>
        public DrumKit(DrumKit val)
        {
            AddRange(val);
        }

        public DrumKit(DrumDefinition[] val)
        {
            AddRange(val);
        }

        /// <summary>
        /// Casts on read; the typed members of this class only ever add DrumDefinition items.
        /// </summary>
        public DrumDefinition this[int index]
        {
            get { return ((DrumDefinition)List[index]); }
            set { List[index] = value; }
        }

        public int Add(DrumDefinition val) { return (List.Add(val)); }

        public void AddRange(DrumDefinition[] val)
        {
            for (int i = 0; i < val.Length; i++)
            {
                Add(val[i]);
            }
        }

        public void AddRange(DrumKit val)
        {
            for (int i = 0; i < val.Count; i++)
            {
                Add(val[i]);
            }
        }

        public bool Contains(DrumDefinition val) { return (List.Contains(val)); }

        public void CopyTo(DrumDefinition[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(DrumDefinition val) { return (List.IndexOf(val)); }

        public void Insert(int index, DrumDefinition val) { List.Insert(index, val); }

        /// <summary>
        /// Hides CollectionBase.GetEnumerator, so foreach over a DrumKit yields typed
        /// DrumDefinition items.
        /// </summary>
        public DrumDefinitionEnumerator GetEnumerator() { return new DrumDefinitionEnumerator(this); }

        public void Remove(DrumDefinition val) { List.Remove(val); }

        public string Name
        {
            get
            {
                return this.mName;
            }
        }

        public override string ToString()
        {
            return (mName);
        }

        /// <summary>
        /// Wraps the enumerator of the underlying list and inherits its rules: changing the kit
        /// during iteration makes MoveNext throw.
        /// </summary>
        public class DrumDefinitionEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public DrumDefinitionEnumerator(DrumKit mappings)
            {
                this.temp = mappings;
                this.baseEnumerator = temp.GetEnumerator();
            }

            public DrumDefinition Current
            {
                get { return ((DrumDefinition)baseEnumerator.Current); }
            }

            object IEnumerator.Current { get { return baseEnumerator.Current; } }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }
        }

        /// <summary>
        /// Orders kits by name with the plain string compare, which, unlike
        /// DrumDefinition.CompareTo, does not lowercase first. Null or another type gives 1.
        /// </summary>
        public virtual int CompareTo(object value)
        {
            int retVal = 1;
            if (value != null)
            {
                if (value.GetType() == this.GetType())
                {
                    retVal = this.mName.CompareTo(((DrumKit)value).Name);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sorts the inner ArrayList directly, which calls each DrumDefinition's CompareTo, so
        /// drums end up in case-insensitive name order.
        /// </summary>
        public virtual void Sort()
        {
            this.InnerList.Sort();
        }
        
    }

    //***********************************************************
    //DrumSet
    [Serializable]
    public sealed class DrumSet : CollectionBase
    {
        /// <summary>
        /// The static initializer creates this the first time DrumSet is used. The file is
        /// therefore read once per process, and later edits to drumkits.txt are not seen.
        /// </summary>
        private static DrumSet instance = new DrumSet();

        public static DrumSet Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Parses lines of the form name=value. Example: "kit = Rock" starts a kit named Rock, and
        /// a following "36 = Kick" adds Kick with note 36 and channel 0 to it. Lines with no '=',
        /// more than one '=', or an empty value are skipped.
        /// </summary>
        private DrumSet()
        {
            //read in the kits from drumkits.txt
            string thisLine = "";
            DrumKit currentKit = null;
            try
            {
                StreamReader streamReader = new StreamReader(Utilities.GetExeDirectory() + "drumkits.txt");
                while ((thisLine = streamReader.ReadLine()) != null)
                {
                    string[] nameValuePair = thisLine.Split('=');
                    string name = "";
                    string valueString = "";
                    if(nameValuePair.Length == 2)
                    {
                        name = nameValuePair[0].Trim();
                        valueString = nameValuePair[1].Trim();
                        if (valueString != "")
                        {
                            if (name.ToLower() == "kit")
                            {
                                // Sorts the kit just finished before the next one starts; the last
                                // kit is sorted after the loop.
                                if (currentKit != null)
                                {
                                    currentKit.Sort();
                                }
                                currentKit = new DrumKit(valueString);
                                this.Add(currentKit);
                            }
                            else
                            {
                                // Byte.Parse throws when the name is not a number from 0 to 255. A
                                // note line before any kit line leaves currentKit null, so the Add
                                // throws. Both are swallowed here, so the line is simply skipped.
                                try //try to convert to a byte, then add to normal notes
                                {
                                    byte thisNote = Byte.Parse(name);
                                    currentKit.Add(new DrumDefinition(valueString, thisNote, 0));
                                }
                                catch
                                {

                                }

                            }
                        }
                    }
                }
                if (currentKit != null)
                {
                    currentKit.Sort();
                }
                streamReader.Close();
            }
            catch
            {

            }
            finally
            {
                // Runs even when the file is missing or unreadable, leaving whatever kits were
                // read, possibly none, sorted by name.
                this.Sort();
            }
        }

        public DrumKit this[int index]
        {
            get { return ((DrumKit)List[index]); }
            set { List[index] = value; }
        }

        public int Add(DrumKit val) { return (List.Add(val)); }

        public void AddRange(DrumKit[] val)
        {
            for (int i = 0; i < val.Length; i++)
            {
                Add(val[i]);
            }
        }

        public void AddRange(DrumSet val)
        {
            for (int i = 0; i < val.Count; i++)
            {
                Add(val[i]);
            }
        }

        public bool Contains(DrumKit val) { return (List.Contains(val)); }

        public void CopyTo(DrumKit[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(DrumKit val) { return (List.IndexOf(val)); }

        public void Insert(int index, DrumKit val) { List.Insert(index, val); }

        public DrumKitEnumerator GetEnumerator() { return new DrumKitEnumerator(this); }

        public void Remove(DrumKit val) { List.Remove(val); }

        public void Sort()
        {
            this.InnerList.Sort();
        }
        /// <summary>
        /// Size of the biggest kit, or 0 when no kits were loaded; RenderKits uses it to size the
        /// grid rows.
        /// </summary>
        public int LargestKitCount
        {
            get
            {
                int retVal = 0;
                foreach (DrumKit kit in this)
                {
                    if (kit.Count > retVal)
                    {
                        retVal = kit.Count;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Lets foreach over the set, as in LargestKitCount, yield DrumKit items directly; it
        /// follows the same rules as the inner list's enumerator.
        /// </summary>
        public class DrumKitEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public DrumKitEnumerator(DrumSet mappings)
            {
                this.temp = mappings;
                this.baseEnumerator = temp.GetEnumerator();
            }

            public DrumKit Current
            {
                get { return ((DrumKit)baseEnumerator.Current); }
            }

            object IEnumerator.Current { get { return baseEnumerator.Current; } }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }
        }
    }
}
